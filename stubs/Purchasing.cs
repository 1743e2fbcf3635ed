// Stand-in for Unity IAP, a billing service: the store answers unpaid. Only a test's own call sets
// UnityPurchasing.paid, which makes a purchase go through.
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
	public enum ProductType { NonConsumable }
	public enum InitializationFailureReason { PurchasingUnavailable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }

	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider {
	}

	public class ProductDefinition {
		public string id, storeSpecificId;
	}

	public class Product {
		public ProductDefinition definition;
		public bool availableToPurchase = true;

		public Product(string id) {
			definition = new ProductDefinition { id = id, storeSpecificId = id };
		}
	}

	public class ProductCollection {
		internal List<Product> all = new List<Product>();

		public Product WithID(string id) {
			return all.Find(product => product.definition.id == id);
		}
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct;

		public PurchaseEventArgs(Product product) {
			purchasedProduct = product;
		}
	}

	public class StandardPurchasingModule {
		public static StandardPurchasingModule Instance() {
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder {
		internal ProductCollection products = new ProductCollection();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) {
			return new ConfigurationBuilder();
		}

		public void AddProduct(string id, ProductType type) {
			products.all.Add(new Product(id));
		}
	}

	public static class UnityPurchasing {
		public static bool paid;

		/// <summary>
		/// This stub calls OnInitialized at once and never fails. In Unity IAP, initialization
		/// completes later and can end in OnInitializeFailed.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			StoreController store = new StoreController { listener = listener, products = builder.products };
			listener.OnInitialized(store, store);
		}
	}

	class StoreController : IStoreController, IExtensionProvider {
		internal IStoreListener listener;
		public ProductCollection products { get; set; }

		/// <summary>
		/// This stub settles at once from the paid flag. In Unity IAP, the result comes back later
		/// from the store.
		/// </summary>
		public void InitiatePurchase(Product product) {
			if (UnityPurchasing.paid) {
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			} else {
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}
