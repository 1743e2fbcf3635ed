// Stand-ins for the ad networks (AdMob plugin, AppLovin, Unity Ads): they print when an ad is shown.
// An interstitial is ready once it is loaded after the network's init; showing uses it up.
using System;

namespace admob {
	public class Admob {
		static Admob instance = new Admob();
		bool initialized, ready;

		public static Admob Instance() {
			return instance;
		}

		public void initAdmob(string bannerID, string interstitialID) {
			initialized = true;
		}

		public void loadInterstitial() {
			ready = initialized;
		}

		public bool isInterstitialReady() {
			return ready;
		}

		public void showInterstitial() {
			Console.WriteLine("ad shown: AdMob interstitial");
			ready = false;
		}
	}
}

public static class AppLovin {
	static bool initialized, ready;

	public static void InitializeSdk() {
		initialized = true;
	}

	public static void PreloadInterstitial() {
		ready = initialized;
	}

	public static bool HasPreloadedInterstitial() {
		return ready;
	}

	public static void ShowInterstitial() {
		Console.WriteLine("ad shown: AppLovin interstitial");
		ready = false;
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool IsReady() {
			return true;
		}

		public static void Show() {
			Console.WriteLine("ad shown: Unity Ads");
		}
	}
}
