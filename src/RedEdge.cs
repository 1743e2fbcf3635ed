using UnityEngine;

/// <summary>
/// The computer player. It reads the sides from GamePlay's dots and draws through GamePlay's own
/// path, which places the red line, marks both dots, closes boxes and passes the turn.
/// </summary>
public class RedEdge{

	/// <summary>
	/// A box is named by its top-left dot; its sides are that dot's RIGHT and BOTTOM, the RIGHT of
	/// the dot below it and the BOTTOM of the dot to its right. The first box with three sides
	/// drawn gets its fourth.
	/// </summary>
	public bool isSquareComplete(){
		for(int col=0;col<GLOBAL.colSize-1;col++){
			for(int row=0;row<GLOBAL.rowSize-1;row++){
				int index=col*GLOBAL.rowSize+row;
				int[] dotIndex={index,index,index+1,index+GLOBAL.rowSize};
				ALIGNMENT[] side={ALIGNMENT.RIGHT,ALIGNMENT.BOTTOM,ALIGNMENT.RIGHT,ALIGNMENT.BOTTOM};
				int blankCount=0,blank=0;
				for(int i=0;i<4;i++){
					if(GamePlay.instance.dotArrayList[dotIndex[i]].isBlankSideInDot(side[i])){
						blankCount++;
						blank=i;
					}
				}
				if(blankCount==1){
					setEdge(dotIndex[blank],side[blank]);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Draws on an undrawn side of the dot at index, else of the next dot that has one.
	/// </summary>
	public void setEdgeAtRandomlySelectedDot(int index){
		int dotCount=GamePlay.instance.dotArrayList.Count;
		for(int i=0;i<dotCount;i++){
			Dot dot=GamePlay.instance.dotArrayList[(index+i)%dotCount];
			if(dot.remainingEdges>0){
				int first=Random.Range(0,4);
				for(int j=0;j<4;j++){
					ALIGNMENT align=(ALIGNMENT)(1+(first+j)%4);
					if(dot.isBlankSideInDot(align)){
						setEdge((index+i)%dotCount,align);
						return;
					}
				}
			}
		}
	}

	private void setEdge(int index,ALIGNMENT align){
		GamePlay.instance.currentDotIndex=index;
		GamePlay.instance.currentAlign=(int)align;
		GamePlay.instance.moveEdgeAtPosition(GamePlay.instance.smallRedPrefab);
	}
}
