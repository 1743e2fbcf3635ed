/// <summary>
/// The side of a dot a line is drawn on; values above 2 are TOP/BOTTOM.
/// </summary>
public enum ALIGNMENT{
	NONE,
	LEFT,
	RIGHT,
	TOP,
	BOTTOM
}
