/*
 * On start, and only when GLOBAL.isIpad is set, moves the top and bottom menus to fixed positions
 * and stretches them 1.15 times vertically, keeping their depth.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public Transform TopMenu;
	public Transform BottomMenu;

	void Start () {

		if (GLOBAL.isIpad == true) {

			BottomMenu.position=new Vector3(0.0f, -41.45f, BottomMenu.position.z);
			BottomMenu.localScale=new Vector3(1.0f, 1.15f, 1.0f);
			
			TopMenu.position=new Vector3(0.0f, 42.0f, TopMenu.position.z);
			TopMenu.localScale=new Vector3(1.0f, 1.15f, 1.0f);

		}
	}

}
