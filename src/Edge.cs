using UnityEngine;

public class Edge{

	private bool isBigEdgeRotated;
	public Edge(){
	}

	/// <summary>
	/// The larger axis distance picks the side; ties and vertical drags go to TOP or BOTTOM.
	/// </summary>
	public ALIGNMENT getDotEdgeAlign(Vector3 dotPosition,Vector3 mousePosition){
		float diffx=dotPosition.x-mousePosition.x;
		float diffy=dotPosition.y-mousePosition.y;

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
		// The enum values above 2 are taken as TOP/BOTTOM and get a 90 degree turn; the flag keeps
		// the rotation from stacking while dragging.
		if((int)align>2 && !isBigEdgeRotated){
			edge.transform.Rotate(0,0,90);
			isBigEdgeRotated=true;
		}else if((int)align<=2 && isBigEdgeRotated){
			edge.transform.Rotate(0,0,90);
			isBigEdgeRotated=false;
		}
	}

}
