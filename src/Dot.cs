/// <summary>
/// Tracks, for one grid dot, which of its four sides still lack an edge and whether the dot lies on
/// a grid border, and gives index offsets to its neighbours in the flat dot list. setDotInitialInfo
/// must run first, so that border sides start out filled. After that, each placed edge fills one
/// side here and the opposite side on the neighbouring dot.
/// </summary>
public class Dot{
	public bool isOnFirstRow,isOnFirstColumn,isOnLastRow,isOnLastColumn;
	/// <summary>
	/// True means that side has no edge yet.
	/// </summary>
	public bool isLeft=true,isRight=true,isTop=true,isBottom=true;
	/// <summary>
	/// Counts the sides still open; a corner dot starts at 2.
	/// </summary>
	public int remainingEdges=4;
	
	/// <summary>
	/// Example on a 7 by 7 grid: row 6, column 0 marks the dot as first column and last row and
	/// leaves it 2 open sides.
	/// </summary>
	public void setDotInitialInfo(int row,int col){
		if(col==0){
			isOnFirstColumn=true;
			isLeft=false;
			remainingEdges--;
		}else if(col==GLOBAL.colSize-1){
			isOnLastColumn=true;
			isRight=false;
			remainingEdges--;
		}
	
		if(row==GLOBAL.rowSize-1){
			isOnLastRow=true;
			isBottom=false;
			remainingEdges--;
		}else if(row==0){
			isOnFirstRow=true;
			isTop=false;
			remainingEdges--;
		}
	}
	
	public bool isBlankSideInDot(ALIGNMENT sideTag){
		bool isBlank=false;
		switch(sideTag){
			case ALIGNMENT.LEFT:
				if(isLeft)isBlank=true;
				break;
			case ALIGNMENT.RIGHT:
				if(isRight)isBlank=true;
				break;
			case ALIGNMENT.TOP:
				if(isTop)isBlank=true;
				break;
			case ALIGNMENT.BOTTOM:
				if(isBottom)isBlank=true;
				break;
			default:
				break;
		}
		return isBlank;
	}
	
	public void fillBlankSide(ALIGNMENT sideTag){
		switch(sideTag){
			case ALIGNMENT.LEFT:
				isLeft=false;
				break;
			case ALIGNMENT.RIGHT:
				isRight=false;
				break;
			case ALIGNMENT.TOP:
				isTop=false;
				break;
			case ALIGNMENT.BOTTOM:
				isBottom=false;
				break;
			default:
				break;
		}
		remainingEdges--;
	}
	
	/// <summary>
	/// The offsets follow index = col*rowSize + row. With rowSize 7, dot 10's LEFT neighbour is 3
	/// and its BOTTOM neighbour is 11.
	/// </summary>
	public int getCorrespondingDotIndex(ALIGNMENT align){
		int index=-1;
		switch(align){
			case ALIGNMENT.LEFT:
				index=-GLOBAL.rowSize;
				break;
			case ALIGNMENT.RIGHT:
				index=GLOBAL.rowSize;
				break;
			case ALIGNMENT.TOP:
				index=-1;
				break;
			case ALIGNMENT.BOTTOM:
				index=1;
				break;
			default:
				break;
		}
		return index;
	}
	
	public void fillCorrespondingDotSide(ALIGNMENT align){
		switch(align){
			case ALIGNMENT.LEFT:
				fillBlankSide(ALIGNMENT.RIGHT);
				break;
			case ALIGNMENT.RIGHT:
				fillBlankSide(ALIGNMENT.LEFT);
				break;
			case ALIGNMENT.TOP:
				fillBlankSide(ALIGNMENT.BOTTOM);
				break;
			case ALIGNMENT.BOTTOM:
				fillBlankSide(ALIGNMENT.TOP);
				break;
			default:
				break;
		}
	}
	
	public bool isNearDotPresent(ALIGNMENT align){
		switch(align){
			case ALIGNMENT.LEFT:
				if(isOnFirstColumn)return false;
				break;
			case ALIGNMENT.RIGHT:
				if(isOnLastColumn)return false;
				break;
			case ALIGNMENT.TOP:
				if(isOnFirstRow)return false;
				break;
			case ALIGNMENT.BOTTOM:
				if(isOnLastRow)return false;
				break;
			default:
				break;
		}
		return true;
	}

}
