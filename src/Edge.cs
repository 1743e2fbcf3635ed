/*
 * Picks the side of a dot an edge should take from the pointer position, and keeps a dragged edge
 * object turned to match that side.
 */
using UnityEngine;

public class Edge{

	private bool isBigEdgeRotated;
	public Edge(){
	}

	public ALIGNMENT getDotEdgeAlign(Vector3 dotPosition,Vector3 mousePosition){
		float diffx=dotPosition.x-mousePosition.x;
		float diffy=dotPosition.y-mousePosition.y;

		// The larger axis distance wins. With the dot at (0,0) and the pointer at (-3,1), diffx is
		// 3 and beats 1, giving LEFT.
		if(diffx>=0){
			if(diffx>Mathf.Abs(diffy))return ALIGNMENT.LEFT;
			else return diffy>=0?ALIGNMENT.BOTTOM:ALIGNMENT.TOP;
		}else if(diffx<0){
			if(Mathf.Abs(diffx)>Mathf.Abs(diffy))return ALIGNMENT.RIGHT;
			else return diffy>=0?ALIGNMENT.BOTTOM:ALIGNMENT.TOP;
		}
		return ALIGNMENT.NONE;
	}

	public void setEdgeRotation(ALIGNMENT align,GameObject edge){
		// TOP and BOTTOM get a 90 degree turn; the flag keeps the rotation from stacking while dragging.
		if(align>ALIGNMENT.RIGHT && !isBigEdgeRotated){
			edge.transform.Rotate(0,0,90);
			isBigEdgeRotated=true;
		}else if(align<=ALIGNMENT.RIGHT && isBigEdgeRotated){
			edge.transform.Rotate(0,0,90);
			isBigEdgeRotated=false;
		}
	}

}
