/*
 * Registers each dot object when it starts. With rowSize 7, counter 10 gives column 1, row 3, and
 * both the Dot and the object go into GamePlay's lists at slot 10.
 */
using UnityEngine;

public class DotInfo: MonoBehaviour {
	void Start () {
		Dot dot = new Dot ();
		this.addObjectToList (dot);
	}
	
	public void addObjectToList(Dot dot){
		int col=GLOBAL.dotCounter/GLOBAL.rowSize;
		int row=GLOBAL.dotCounter%GLOBAL.rowSize;
		dot.setDotInitialInfo(row,col);
		GamePlay.instance.dotArrayList.Insert(GLOBAL.dotCounter,dot);
		GamePlay.instance.dotGameObjectArrayList.Insert(GLOBAL.dotCounter,this.gameObject);
		GLOBAL.dotCounter++;
	}
}
