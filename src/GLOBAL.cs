/*
 * Static settings read across scripts: board size in dots, player names, mode flags and the
 * dot-numbering counter.
 */
using UnityEngine;

public class GLOBAL : MonoBehaviour {
	public static int colSize=7;
	public static int rowSize=7;
	public static string strFirstPlayerName;
	public static string strSecondPlayerName;
	public static bool isSinglePlayer;
	public static bool isIpad;
	public static int dotCounter;
	public static string kIsSoundOnOffKey="isSoundOn";
}
