/*
 * Runs a dots-and-boxes match. Enabling builds the dot grid, and each dot registers a Dot side
 * model at the same index in dotArrayList and dotGameObjectArrayList. Each frame a raycast from
 * the pointer finds a dot: press or drag shows a preview edge on the side facing the pointer, and
 * release places a permanent edge, fills that side on both dots and checks the squares it borders.
 * Closing a square adds a box and keeps the turn; otherwise the turn passes, and in single player
 * red moves automatically. Once every square is boxed, the result, achievements and leaderboard
 * are handled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using admob;
using UnityEngine.Advertisements;

public class GamePlay : MonoBehaviour {

	/// <summary>
	/// Set in OnEnable before the grid is built, so each dot's DotInfo can reach this object when
	/// it registers.
	/// </summary>
	public static GamePlay instance;
	
	/// <summary>
	/// Index, valid in both dot lists, of the dot the current touch works from; it stays -1 until a
	/// touch starts.
	/// </summary>
	public int currentDotIndex=-1;
	private GameObject currentDot;
	/// <summary>
	/// Dots are placed at z equal to depth; diff is the spacing between neighbouring dots, read in
	/// OnEnable.
	/// </summary>
	private float depth=-1.0f,diff;
	
	/// <summary>
	/// Holds the side model for the dot object at the same index in dotGameObjectArrayList.
	/// </summary>
	public List<Dot> dotArrayList;
	
	List<GameObject> blueEdgeArray=new List<GameObject>();
	List<GameObject> redEdgeArray=new List<GameObject>();
	List<GameObject> blueBoxArray=new List<GameObject>();
	List<GameObject> redBoxArray=new List<GameObject>();
	
	public List<GameObject> dotGameObjectArrayList=new List<GameObject>();
	
	/// <summary>
	/// True while blue, the first player, moves.
	/// </summary>
	bool isFirstPlayerTurn;
	int blueBoxCounter,redBoxCounter;
	
	public Text blueCounterText;
	public Text redCounterText;

	private int score;

	public GameObject bigBlue;
	public GameObject bigRed;

	public GameObject playerturn;
	public GameObject helpButton;
	public GameObject winRate;
	public GameObject loseRate;
	public GameObject blueBoxPrefab;
	public GameObject redBoxPrefab;
	public GameObject smallRedPrefab;
	public GameObject smallBluePrefab;
	public GameObject dotPrefab;
	public tk2dTextMesh BluePlrCounter;
	public tk2dTextMesh RedPlrCounter;
	public tk2dTextMesh player1Name;
	public tk2dTextMesh player2Name;
	public tk2dTextMesh winnerName;
	public GameObject gameWon;
	public GameObject gameLost;
	public GameObject gameDraw;

	public GameObject soundButton;
	
	public Transform initialpos1,initialpos2;

	/// <summary>
	/// Side of the last preview, stored as an int; setRedEdge reuses it.
	/// </summary>
	public int currentAlign;
	
	public bool isGameComplete;
	/// <summary>
	/// There is one Edge per preview object because each keeps its own rotation flag: edge goes
	/// with bigBlue and redEdge with bigRed.
	/// </summary>
	private Edge edge;
	private Edge redEdge;
	public static int showAds;

    void Awake() {
		// IAPManager sets the ADS key to 1 after the no-ads purchase.
		if(PlayerPrefs.GetInt("ADS",0)==1){
			showAds=1;
		}
		// Count of blue wins, kept between sessions and sent to the leaderboard.
		score = PlayerPrefs.GetInt ("SCORE", 0);
	}

	// Use this for initialization
	void Start () {
		edge=new Edge();
		redEdge=new Edge();

		SetupAppLovin ();
		Admob.Instance ().initAdmob ("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
		Admob.Instance ().loadInterstitial ();
	}

	void OnEnable () {
		instance = this;
		SoundManager.instance.PlayBackgroundSound ();

		// The vertical distance between the two marker transforms becomes the grid spacing used
		// for dots, edge offsets and box centres.
		diff = initialpos1.position.y - initialpos2.position.y;
		dotArrayList = new List<Dot> ();
		createGrid ();
		initializeGameData ();
	}

	public void ShowAd() {
		Debug.Log("Try to...");
		// Random.Range with ints excludes 5, so b is 0 to 4: one chance in five for Admob and two
		// each for AppLovin and Unity Ads.
		int b = Random.Range(0, 5);
		Debug.Log("b =" + b);
		// Ads are skipped once the ADS flag holds 1; a missing key reads as 0.
		if (PlayerPrefs.GetInt("ADS") == 0)
		{
			switch (b)
			{
			   
				case 0:
					ShowAdmobAD();
					break;
				case 1:
					ShowAppLovinAd ();
					break;
				case 2:
					ShowAppLovinAd ();
					break;
				case 3:
					ShowUnityAD();
					break;
				case 4:
					ShowUnityAD();
					break;
				default:
					ShowUnityAD();
					break;

			}
		}
	}

	public void setPlayerInfo () {
		player1Name.text=GLOBAL.strFirstPlayerName;
		player2Name.text=GLOBAL.strSecondPlayerName;
		playerturn.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		DetectTouchObject();
	}
	
	/// <summary>
	/// Columns advance in x and rows go down in y, so column i, row j sits at (x0 + i*diff, y0 -
	/// j*diff). Creating the dots column by column matches the col*rowSize + row index that DotInfo
	/// derives from its counter.
	/// </summary>
	public void createGrid (){
		float initialx=initialpos1.position.x;
		float initialy=initialpos1.position.y;
		for (int i=0; i<GLOBAL.colSize; i++) {
			for(int j=0;j<GLOBAL.rowSize;j++){
				Instantiate(dotPrefab,new Vector3((initialx+diff*i),(initialy-diff*j),depth),Quaternion.identity);
			}
		}
	}

	public void ShowAppLovinAd () {

		if (AppLovin.HasPreloadedInterstitial ()) {
			AppLovin.ShowInterstitial ();
		}
	}

	public void SetupAppLovin () {
		AppLovin.InitializeSdk ();
		AppLovin.PreloadInterstitial ();
	}

	public void ShowAdmobAD () {
		if (Admob.Instance ().isInterstitialReady ()) {
			Admob.Instance ().showInterstitial ();
		} else {
			// When no interstitial is ready, nothing shows now; a load is started for a later
			// call.
			Admob.Instance ().loadInterstitial ();
		}
	}

	public void ShowUnityAD() {

		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			Debug.Log ("...show ad");
		} 

	}

	public void UnlockAchievement (string id) {

		// Reports full progress. On failure it only asks the local user to sign in, and the report
		// is not repeated.
		Social.ReportProgress (id, 100, success => {
			if (success) {
			} else {
				Social.localUser.Authenticate ((bool s) => {
				});
			}
		});
	}

	public void IncrementAchievement (string id, int value) {

		// The result of the increment is ignored.
		PlayGamesPlatform.Instance.IncrementAchievement (
			id, value, (bool success) => {
				return;
			});
	}

	public void UpdateLeaderboard(int value, string id){
		// A failed report triggers sign-in only, as in UnlockAchievement.
		Social.ReportScore (value, id, (bool success) => {
			if (success) {
			} else {
				Social.localUser.Authenticate ((bool s) => {
				});
			}
		});
	}
	
	void initializeGameData (){
		// Runs on every enable, so each new board can show an ad.
		ShowAd ();
		setPlayerInfo ();
		isGameComplete = false;
		blueBoxCounter=redBoxCounter=0;
		this.BluePlrCounter.text = blueBoxCounter.ToString();
		this.RedPlrCounter.text = redBoxCounter.ToString();
		isFirstPlayerTurn=true;
		// Must be zero before the dots made in createGrid register, since their slots come from
		// this counter. Unity calls their Start later, not inside Instantiate, so this reset comes
		// first.
		GLOBAL.dotCounter=0;

		soundButton.GetComponent<tk2dUIToggleButton>().IsOn = SoundManager.instance.isSoundOn;

	}
	
	void DetectTouchObject() {
		var newPosition = Input.mousePosition;
		var ray = Camera.main.ScreenPointToRay(newPosition);
		RaycastHit hit;
		// Only hits on registered dot objects are routed, with press, hold and release each going
		// to its own handler.
		if (Physics.Raycast (ray, out hit)) {

			GameObject raycastHittedObject = hit.transform.gameObject;
			if (this.dotGameObjectArrayList.Contains (raycastHittedObject)	) {
				if (Input.GetMouseButtonDown (0)) {
					this.mouseTouchBegan (raycastHittedObject);

				} else if (Input.GetMouseButton (0)) {
					this.mouseTouchMoved (raycastHittedObject);
				} else if (Input.GetMouseButtonUp (0)) {
					this.mouseTouchEnded (raycastHittedObject);
				} 
			}

		} else {
			// With the pointer over nothing, both previews are hidden, so the move and release
			// handlers then return early.
			bigBlue.SetActive(false);
			bigRed.SetActive(false);

		}
	}
	
	public void mouseTouchBegan(GameObject hitedDot) {
		// In single player the human plays only blue, so touches during red's turn are ignored.
		if (GLOBAL.isSinglePlayer && !this.isFirstPlayerTurn) {
			return;
		}
		this.currentDot=hitedDot;
		currentDotIndex = this.dotGameObjectArrayList.IndexOf(this.currentDot);
		
		moveEdgeAtPosition (this.isFirstPlayerTurn ? this.bigBlue : this.bigRed);
	}

	public void mouseTouchMoved(GameObject hitedDot) {
		// There is nothing to move unless a press on a dot showed a preview.
		if (!bigBlue.activeSelf && !bigRed.activeSelf) {
			return;
		}
		// Reaching a different dot only records it; the preview moves on the next frame that hits
		// that same dot again.
		if (this.currentDot != hitedDot) {
			this.currentDot = hitedDot;
		}else{
			currentDotIndex = this.dotGameObjectArrayList.IndexOf(this.currentDot);
			moveEdgeAtPosition (this.isFirstPlayerTurn ? this.bigBlue : this.bigRed);
		}
	}

	public void mouseTouchEnded(GameObject hitedDot) {
		if (!bigBlue.activeSelf && !bigRed.activeSelf) {
			return;
		}
		// The preview is hidden first. The same dot and pointer side then place the small
		// permanent edge in the current colour.
		setBigEdge ();
		this.currentDot=hitedDot;
		currentDotIndex = this.dotGameObjectArrayList.IndexOf(this.currentDot);
		moveEdgeAtPosition (this.isFirstPlayerTurn ? this.smallBluePrefab : this.smallRedPrefab);
	}
	
	public void setBigEdge () {
		// In single player only the human's blue preview is ever shown.
		if (GLOBAL.isSinglePlayer || this.isFirstPlayerTurn) {
			bigBlue.SetActive(false);
		} else {
			bigRed.SetActive(false);
		}
	}

	public void setBigEdgeAtPosition(ALIGNMENT align,GameObject prefab){
		// The placed copy is filed into the blue or red list by which prefab it came from.
		GameObject edge=(GameObject)Instantiate(prefab,
		                                        getEdgePosition(currentDot.transform.position,align),
		                                        Quaternion.identity);
		if(prefab==this.smallBluePrefab){
			blueEdgeArray.Add(edge);
		}else{
			redEdgeArray.Add(edge);
		}

		// TOP and BOTTOM edges are placed turned 90 degrees.
		if(align>ALIGNMENT.RIGHT){
			edge.transform.Rotate(0,0,90);
		}
		
		// The side is filled on the touched dot and the opposite side on its neighbour. With
		// rowSize 7, a RIGHT edge from dot 10 fills its right side and the left side of dot 17.
		int index=this.dotGameObjectArrayList.IndexOf(this.currentDot);
		Dot dot1=this.dotArrayList[index];
		dot1.fillBlankSide(align);
		Dot dot2=this.dotArrayList[index+dot1.getCorrespondingDotIndex(align)];
		dot2.fillCorrespondingDotSide(align);
		
		// A scratch Dot; the box checks replace it with the dot they compare against.
		Dot dot=new Dot();
		
		// LEFT and RIGHT edges are horizontal and border the squares above and below. TOP and
		// BOTTOM edges are vertical and border the squares to the left and right.
		if(align<=ALIGNMENT.RIGHT){
			setBoxInColumn(align,dot1,dot2,dot);
		}else{
			setBoxInRow(align,dot1,dot2,dot);
		}
	}
	public void moveEdgeAtPosition (GameObject newEdge) {
		this.currentDot=dotGameObjectArrayList[currentDotIndex];
		
		// In two-player mode, human input for both colours goes through setBlueEdge; only single
		// player's red turn uses setRedEdge.
		if (this.isFirstPlayerTurn || !GLOBAL.isSinglePlayer) {
			setBlueEdge(newEdge);
		} else {
			setRedEdge(newEdge);
		}
	}

	private void setBlueEdge(GameObject newEdge){
		Dot dot=this.dotArrayList [currentDotIndex];
		ALIGNMENT align = (this.isFirstPlayerTurn ? edge : redEdge).getDotEdgeAlign (this.currentDot.transform.position, Camera.main.ScreenToWorldPoint (Input.mousePosition));		
		// Filled and border sides are refused, so nothing is shown or placed there.
		if (dot.isBlankSideInDot (align) ) { 
			
			if (newEdge.activeSelf == false) {
				newEdge.SetActive (true);
			}
			currentAlign=(int)align;			
			newEdge.transform.position = getEdgePosition (this.currentDot.transform.position, align);
			// Previews are only moved and turned; any other object is a prefab that gets placed
			// for good.
			if (newEdge == this.bigBlue || newEdge == this.bigRed) {
				(this.isFirstPlayerTurn ? edge : redEdge).setEdgeRotation (align, newEdge);
			} else { 	
				setBigEdgeAtPosition (align,newEdge);
			}
		}
	}
	
	public void setRedEdge(GameObject newEdge){
		// Places the edge on the side held in currentAlign without reading the pointer.
		setBigEdgeAtPosition ((ALIGNMENT)currentAlign,newEdge);
	}
	
	public Vector3 getEdgePosition(Vector3 dotPosition,ALIGNMENT align){
		Vector3 position=dotPosition;
		// Edges sit halfway to the neighbour: with diff 6, a LEFT edge from a dot at x 10 lands at
		// x 7.
		float difference=diff/2;
		switch(align){
		case ALIGNMENT.LEFT:
			position.x=dotPosition.x-difference;
			break;
		case ALIGNMENT.RIGHT:
			position.x=dotPosition.x+difference;
			break;
		case ALIGNMENT.TOP:
			position.y=dotPosition.y+difference;
			break;
		case ALIGNMENT.BOTTOM:
			position.y=dotPosition.y-difference;

			break;
		default:
			break;
		}
		// Edges sit at z -0.5, behind the dots at depth -1.0, on the side away from the camera.
		position.z=-0.5f;
		return position;
	}
	
	/// <summary>
	/// A square above is closed when the touched dot and its neighbour both have TOP filled and dot
	/// index-1, the one above, has the new edge's side filled. The square below works the same way
	/// with BOTTOM and index+1.
	/// </summary>
	public void setBoxInColumn(ALIGNMENT align,Dot dot1,Dot dot2,Dot dot3){

		bool isBoxDrawn=false;

		// Border dots start with their outward sides filled, so the row test keeps a first-row dot
		// from counting a square outside the grid.
		if(!dot1.isOnFirstRow && !dot1.isTop && !dot2.isTop){
			dot3=dotArrayList[currentDotIndex-1];
			if(!dot3.isBlankSideInDot(align)){
				isBoxDrawn=true;
				if(align==ALIGNMENT.LEFT){
					this.setBoxAtPosition(new Vector3(
				                          currentDot.transform.position.x-diff/2,
				                          currentDot.transform.position.y+diff/2,
										  -1.0f));
				}else if(align==ALIGNMENT.RIGHT){
					this.setBoxAtPosition(new Vector3(
				                          currentDot.transform.position.x+diff/2,
				                          currentDot.transform.position.y+diff/2,
										  -1.0f));
				}
			}
		}
		
		if(!dot1.isOnLastRow && !dot1.isBottom && !dot2.isBottom){
			dot3=dotArrayList[currentDotIndex+1];
			if(!dot3.isBlankSideInDot(align)){
				isBoxDrawn=true;
				if(align==ALIGNMENT.LEFT){
					this.setBoxAtPosition(new Vector3(
				                          currentDot.transform.position.x-diff/2,
				                          currentDot.transform.position.y-diff/2,
										  -1.0f));
				}else if(align==ALIGNMENT.RIGHT){
					this.setBoxAtPosition(new Vector3(
				                          currentDot.transform.position.x+diff/2,
				                          currentDot.transform.position.y-diff/2,
										  -1.0f));
				}
			}
		}
		
		// Closing at least one square keeps the turn; otherwise the turn passes.
		if(!isBoxDrawn){
			this.setPlayerTurn();
		}

	}
	
	/// <summary>
	/// Runs the same checks for a vertical edge, using the squares to its left (index - rowSize)
	/// and right (index + rowSize) and the LEFT and RIGHT sides.
	/// </summary>
	public void setBoxInRow(ALIGNMENT align,Dot dot1,Dot dot2,Dot dot3){

		bool isBoxDrawn=false;
		
		if(!dot1.isOnFirstColumn && !dot1.isLeft && !dot2.isLeft){
			dot3=dotArrayList[currentDotIndex-GLOBAL.rowSize];
			
			if(!dot3.isBlankSideInDot(align)){
				isBoxDrawn=true;
				if(align==ALIGNMENT.TOP){
					this.setBoxAtPosition(new Vector3(
				                          currentDot.transform.position.x-diff/2,
				                          currentDot.transform.position.y+diff/2,
										  -1.0f));
				}else if(align==ALIGNMENT.BOTTOM){
					this.setBoxAtPosition(new Vector3(
				                          currentDot.transform.position.x-diff/2,
				                          currentDot.transform.position.y-diff/2,
										  -1.0f));
				}
			}
		}
		
		if(!dot1.isOnLastColumn && !dot1.isRight && !dot2.isRight){
			dot3=dotArrayList[currentDotIndex+GLOBAL.rowSize];
			if(!dot3.isBlankSideInDot(align)){
				isBoxDrawn=true;
				if(align==ALIGNMENT.TOP){
					this.setBoxAtPosition(new Vector3(
				                          currentDot.transform.position.x+diff/2,
				                          currentDot.transform.position.y+diff/2,
										  -1.0f));
				}else if(align==ALIGNMENT.BOTTOM){
					this.setBoxAtPosition(new Vector3(
				                          currentDot.transform.position.x+diff/2,
				                          currentDot.transform.position.y-diff/2,
										  -1.0f));
				}
			}
		}
		
		if(!isBoxDrawn){
			this.setPlayerTurn();
		}
	}
	
	public void setBoxAtPosition (Vector3 position) {
		
		SoundManager.instance.PlayboxCompleteSound ();
		
		GameObject boxGameObject=(GameObject)Instantiate(isFirstPlayerTurn?this.blueBoxPrefab:this.redBoxPrefab,position,Quaternion.identity);
		if(isFirstPlayerTurn){
			// The counter equals the list length before setBoxCounter increments it, so Insert
			// appends.
			blueBoxArray.Insert(blueBoxCounter,boxGameObject);
		}else{
			redBoxArray.Insert(redBoxCounter,boxGameObject);
		}
		// The box starts at 2.8 times its size and shrinks in playAnimationOnBox.
		boxGameObject.transform.localScale=new Vector3(2.8f,2.8f,1.0f);
		StartCoroutine(playAnimationOnBox(boxGameObject,2.8f));
		setBoxCounter();
	}
	
	public void setBoxCounter(){
		if (this.isFirstPlayerTurn) {
			this.blueBoxCounter ++;
			this.BluePlrCounter.GetComponent<tk2dTextMesh>().text = this.blueBoxCounter.ToString();
            this.blueCounterText.text = this.blueBoxCounter.ToString();
		} else {
			this.redBoxCounter ++;
			this.RedPlrCounter.GetComponent<tk2dTextMesh>().text = this.redBoxCounter.ToString();	
			this.redCounterText.text = this.redBoxCounter.ToString();
		}
		
		// A grid of rowSize by colSize dots has (rowSize-1)*(colSize-1) squares, 36 for 7 by 7.
		// One edge that closes two squares calls this twice.
		if (blueBoxCounter + redBoxCounter >= (GLOBAL.rowSize - 1) * (GLOBAL.colSize - 1)) {
			StartCoroutine(performLevelOverAction());
		}
	}
	
	IEnumerator performLevelOverAction () {
		yield return new WaitForSeconds(0.5f);
		SoundManager.instance.PlayLevelComplete ();
		helpButton.SetActive (false);

		this.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_1", 1);
		this.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_2", 1);
		this.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_3", 1);

		// Equal counts are a draw. A larger blue count is a blue win, and that is the only case
		// that raises the stored score.
		if (this.blueBoxCounter == this.redBoxCounter) {
			gameDraw.SetActive(true);
			this.UnlockAchievement ("YOUR_ACHIEVEMENT_ID_4");

		} else if (this.blueBoxCounter > this.redBoxCounter) {
			
			if(this.blueBoxCounter >= 30){
				this.UnlockAchievement("YOUR_ACHIEVEMENT_ID_5");
			}
			
		
			gameWon.SetActive(true);
			this.winnerName.GetComponent<tk2dTextMesh>().text = GLOBAL.strFirstPlayerName;
			
			if (GLOBAL.isSinglePlayer ) {
				this.UnlockAchievement("YOUR_ACHIEVEMENT_ID_6");
			}
			this.score++;
			PlayerPrefs.SetInt("SCORE",score);
			UpdateLeaderboard(score,"YOUR_LEADERBOARD_ID");
		} else {
			// In single player a red win is shown as a loss; in two-player mode it is shown as a
			// win for the second player.
			if (GLOBAL.isSinglePlayer) {
				
				gameLost.SetActive(true);
				this.UnlockAchievement("YOUR_ACHIEVEMENT_ID_7");
				if (this.blueBoxCounter == 0) {
					this.UnlockAchievement ("YOUR_ACHIEVEMENT_ID_8");
				}
			} else {
				gameWon.SetActive(true);
				this.winnerName.GetComponent<tk2dTextMesh>().text = GLOBAL.strSecondPlayerName;

			}
		}
		
		if (!GLOBAL.isSinglePlayer) {
			this.UnlockAchievement ("YOUR_ACHIEVEMENT_ID_9");

		}
		this.UnlockAchievement ("YOUR_ACHIEVEMENT_ID_10");
    }
	
	
	/// <summary>
	/// Each step waits briefly, applies the scale, and calls itself with 0.05 less while the
	/// applied scale is above 1.0. From 2.8 this takes roughly 36 steps down to about normal size.
	/// </summary>
	IEnumerator playAnimationOnBox(GameObject box,float scale){
		
		yield return new WaitForSeconds(0.001f);
		
		Vector3 scaleBox=box.transform.localScale;
		scaleBox.x=scale;
		scaleBox.y=scale;
		box.transform.localScale=scaleBox;
		scale=scale-0.05f;
		if(scaleBox.x>1.0f){
			StartCoroutine(playAnimationOnBox(box,scale));
		}

	}
	
	/// <summary>
	/// The playerturn object is shown while red moves. Passing the turn to red in single player
	/// starts the automatic move.
	/// </summary>
	public void setPlayerTurn(){
		if(isFirstPlayerTurn){
			isFirstPlayerTurn=false;
			playerturn.SetActive(true);
			if(GLOBAL.isSinglePlayer){
				StartCoroutine(setSecondPlayerObject());
			}
		}else{
			isFirstPlayerTurn=true;
			playerturn.SetActive (false);
		}
	}
	
	/// <summary>
	/// After 0.2 seconds, if isSquareComplete returns false, the RedEdge gets a random dot index
	/// from 0 to rowSize*colSize-1. Otherwise the whole step is retried after another 0.2 seconds.
	/// </summary>
	IEnumerator setSecondPlayerObject(){
		
		yield return new WaitForSeconds(0.2f);
		
		RedEdge redEdge=new RedEdge();
		if(!redEdge.isSquareComplete()){
			redEdge.setEdgeAtRandomlySelectedDot(Random.Range (0, GLOBAL.rowSize * GLOBAL.colSize));
		}else{
			StartCoroutine(setSecondPlayerObject());
		}
	}

	/// <summary>
	/// Destroys every spawned edge, box and dot and empties the lists, so the next OnEnable builds
	/// a fresh board.
	/// </summary>
	void OnDisable(){
		removeObject (blueEdgeArray);
		removeObject (redEdgeArray);
		removeObject (blueBoxArray);
		removeObject (redBoxArray);
		removeObject (dotGameObjectArrayList);
	}

	public void removeObject(List<GameObject> array){
		foreach (GameObject obj in array) {
			Destroy(obj);
		}
		// Emptying the list after destruction leaves no references to destroyed objects.
		array.RemoveRange (0, array.Count);
	}
}
