/*
 * Menu button handlers that open a developer page in the store app, open the Play Games
 * leaderboard or achievements screens, or activate the popup object.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class PanelScript : MonoBehaviour {

	public GameObject popup;

	public void MoreGames () 
	{
		Application.OpenURL("market://developer?id=Example%20Studio"); 
	} 
	
	public void OpenLeaderboard () 
	{
		var lb = "YOUR_LEADERBOARD_ID"; 
		PlayGamesPlatform.Instance.ShowLeaderboardUI(lb); 
	} 
	
	public void OpenAchievements () 
	{
		Social.ShowAchievementsUI(); 
	} 

	public void OpenPopup () 
	{
		popup.SetActive (true);
	} 
    
    

}
