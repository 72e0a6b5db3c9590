/*
 * Shows the end-of-level dialogues and handles their buttons. levelCompleted or levelFailed saves
 * a star count under a key built from category, mode and level. Either one then scales its
 * dialogue in with LeanTween, and when that ends it starts countTotalCoins, which flickers random
 * numbers before showing the real coin total and the customer ratio, then calls callAd. The button
 * handlers restore the time scale, store progress values in PlayerPrefs and load scene 0 or 1.
 * giveRewardOnVideo listens to the rewarded-video event and pays out only when checkForWatchVideo
 * holds "GameComplete", which clickOnWatch sets.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameComplete : MonoBehaviour {

	//MANAGERS
	[Header("Managers")]
	public GameBoutiqueManager gameManager;
	//OBJECTS
	[Header("GameObjects")]
	public GameObject levelCompleteDialogue;
	public GameObject levelFailDialogue;
	public GameObject[] blinkingStars;
	public GameObject WatchVedioButton;
	//UI
	[Header("UI Stuff")]
	public Image[] starImages;
	public Text[] levelText;
	public Text[] totalCoinsText;
	public Text[] scoreText;
	public Text[] customersText;
	//PARTICLES
	[Header("Particles")]
	public ParticleSystem starsParticles;

	void Start () {
		// Removed again in OnDestroy, so the static event keeps no handler for this object once it
		// is destroyed, for example by a scene load.
		ConsoliGSSUtills.rewardedVideoEnded += giveRewardOnVideo;
	}
	void OnDestroy () {
		ConsoliGSSUtills.rewardedVideoEnded -= giveRewardOnVideo;
	}
	
	//IF LEVEL COMPLETED THEN SHOW THIS
	public void levelCompleted (int stars)
	{
		SoundManager._instance.stopMusic();
		SoundManager._instance.levelCompleteSound(1);
		levelText [0].text = "Level " + gameManager.levelNumber.ToString() + " Completed";
		 customersText[0].text = string.Empty;
		// The key is the levelStar prefix followed by category, mode and level. For example,
		// category 2, mode 1 and level 5 append "215". levelFailed writes 0 to the same key.
		PlayerPrefs.SetInt(GameConstants.levelStar + gameManager.categoryNumber.ToString() + gameManager.activeMode.ToString() + gameManager.levelNumber, stars);
		Debug.Log(GameConstants.levelStar + gameManager.categoryNumber.ToString() + gameManager.activeMode.ToString() + gameManager.levelNumber);
		levelCompleteDialogue.transform.parent.gameObject.SetActive (true);
		levelCompleteDialogue.SetActive (true);
		// The stars, the particles and the coin count start only after the 0.3 second scale-in
		// finishes.
		LeanTween.scale (levelCompleteDialogue, Vector3.one, 0.3f).setOnComplete (() => {
			// stars must not exceed starImages.Length. A value of 2 lights and animates the first
			// two images.
			for (int i = 0; i < stars; i++) {
				starImages[i].enabled = true;
				starImages[i].GetComponent<Animation>().Play();

			}
			StartCoroutine(countTotalCoins());
			starsParticles.gameObject.SetActive (true);
		});	
		// Pulses the first blinking star's alpha back and forth with no end.
		LeanTween.alpha(blinkingStars[0].GetComponent<RectTransform>(),1,0.3f).setLoopPingPong();
		ConsoliGSSUtills.logScreen("Level " + gameManager.levelNumber + " of Mode " + gameManager.activeMode + " and Category " + gameManager.categoryNumber +" Completed");
		// A completed level clears the consecutive-failure flag that levelFailed reads.
		PlayerPrefs.SetInt("LevelFailedConsegtive",0);
	}
	//IF LEVEL IS FAILED THEN SHOW THIS
	public void levelFailed ()
	{
		SoundManager._instance.stopMusic();
		SoundManager._instance.levelFailSound(1);
		levelText [1].text = "Level " + gameManager.levelNumber.ToString() + " Failed";
		customersText[1].text = string.Empty;
		PlayerPrefs.SetInt(GameConstants.levelStar + gameManager.categoryNumber.ToString() + gameManager.activeMode.ToString() + gameManager.levelNumber, 0);
		levelFailDialogue.transform.parent.gameObject.SetActive (true);
		levelFailDialogue.SetActive (true);
		LeanTween.scale (levelFailDialogue, Vector3.one, 0.3f).setOnComplete (()=>
		{
			StartCoroutine(countTotalCoins());
		});
		// The video button appears only on the second failure in a row. The first failure reads 0,
		// hides the button and stores 1. A completed level resets the flag to 0.
		int flagValue = PlayerPrefs.GetInt("LevelFailedConsegtive",0);
		if(flagValue == 1)
		{
			WatchVedioButton.SetActive(true);
		}
		else{
			WatchVedioButton.SetActive(false);
		}
		PlayerPrefs.SetInt("LevelFailedConsegtive",1);
		ConsoliGSSUtills.logScreen("Level " + gameManager.levelNumber + " of Mode " + gameManager.activeMode + " and Category " + gameManager.categoryNumber +" failed");
	}
	//TO COUNT THE TOTAL COINS
	private IEnumerator countTotalCoins ()
	{
		// Waits one second after the scale-in before counting.
		yield return new WaitForSeconds(1f);
		int coins = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
		// counter falls by 0.05 from 1 and the loop breaks at zero or below. That gives about
		// twenty random values, 0.05 seconds apart, before the real total is shown.
		float counter = 1;
		while(true)
		{
			SoundManager._instance.coinsCountingSound(0.5f);
			int randomNumber = Random.Range(0, coins);
			totalCoinsText[0].text = randomNumber.ToString();
			totalCoinsText[1].text = randomNumber.ToString();
			counter -= 0.05f;
			if(counter <= 0)
				break;
			yield return new WaitForSeconds(0.05f);
		}
		// After the flicker, the real served/total ratio and coin total replace the random values
		// on both dialogues.
		customersText[0].text = gameManager.serveCustomers.ToString() + "/" + gameManager.totalCustomersOfLevel.ToString();
		customersText[1].text = gameManager.serveCustomers.ToString() + "/" + gameManager.totalCustomersOfLevel.ToString();
		totalCoinsText[0].text = coins.ToString();
		totalCoinsText[1].text = coins.ToString();
		callAd();
	}
	//TO COUNT THE SCORE
	private IEnumerator countTotalScore ()
	{
		int score = PlayerPrefs.GetInt (GameConstants.totalScore, 0);
		Debug.Log ("Total Score" + score);
		float counter = 1;
		// A score of zero or less skips the flicker and shows the value at once. In every case
		// stopGame then freezes time seven seconds later.
		if(score > 0) {
			while(true)
			{
				SoundManager._instance.coinsCountingSound(0.3f);
				int randomNumber = Random.Range(0, score);
				scoreText[0].text = randomNumber.ToString();
				scoreText[1].text = randomNumber.ToString();
				counter -= 0.05f;
				if(counter <= 0)
				break;
				yield return new WaitForSeconds(0.05f);
			}
		}
		scoreText[0].text = score.ToString();
		scoreText[1].text = score.ToString();
		StartCoroutine (stopGame (7));
	}
	//TO CALL RATING DIALOUGE
	public bool callRatingDialogue()
	{
		// The counter runs 0, 1, 2. On 2 the rating dialogue opens and the counter is set to 1. It
		// therefore first opens on the third call and then on every second call.
		int count = PlayerPrefs.GetInt(GameConstants.dialogueCounter, 0);
		if (count == 2)
		{
			gameManager.callRateDialogue();
			PlayerPrefs.SetInt(GameConstants.dialogueCounter, 1);
			return true;
		}
		else
		{
			count++;
			PlayerPrefs.SetInt(GameConstants.dialogueCounter, count);
			return false;
		}
	}
	//TO STOP THE GAME
	IEnumerator stopGame (int wait) {
		yield return new WaitForSeconds(wait);
		// WaitForSeconds counts scaled time, so the wait runs while timeScale is still 1 and then
		// the game is frozen.
		Time.timeScale = 0;
	}
	//TO CALL AD
	public void callAd() {
		// Stored 0 becomes 1 and 1 becomes 2. On 2 the ad is shown and the counter resets to 0,
		// then increments to 1. So the first ad comes on the third call and then every second
		// call.
		int count = PlayerPrefs.GetInt (GameConstants.adsCounter, 0);
		Debug.Log ("Hello");
		if (count == 2) {
			ConsoliGSSUtills.logScreen("GamePlay Ad Shown");
			ConsoliGSSUtills.showAd(2);
			count = 0;
		}
		count++;
		PlayerPrefs.SetInt (GameConstants.adsCounter, count);
	}
	//IF REPLAY BUTTON CLICKED  THEN SET THE VALUES
	public void clickOnReplay (){
		// commonThings resets Time.timeScale first. The value is global and persists across
		// LoadLevel, so a frozen dialogue would otherwise leave the next scene frozen.
		commonThings("Replay Button Clicked From Game Complete");
		PlayerPrefs.SetInt (GameConstants.categoryNumber, gameManager.categoryNumber);
		PlayerPrefs.SetInt(GameConstants.modeNumber, gameManager.activeMode);
		Application.LoadLevel(1);
	}
	//IF HOME BUTTON CLICKED  THEN SET THE VALUES
	public void clickOnHome()
	{
		commonThings ("Home Button Clicked From Game Complete");
		PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 0);
		ConsoliGSSUtills.showAd(1);
		Application.LoadLevel (0);
	}
	//IF NEXT BUTTON CLICKED  THEN SET THE VALUES
	public void clickOnNext ()
	{
		commonThings("Next Button Clicked From Game Complete");
		// Level 10 sets no flag for a following level. Otherwise it writes 1 under the levelNumber
		// prefix with category, mode and the next level; for example, level 4 in category 2, mode
		// 1 appends "215".
		if (gameManager.levelNumber != 10) 
    	{
			PlayerPrefs.SetInt (GameConstants.levelNumber + gameManager.categoryNumber.ToString() + gameManager.activeMode.ToString() + (gameManager.levelNumber + 1), 1);
		}
		PlayerPrefs.SetInt (GameConstants.categoryNumber, gameManager.categoryNumber);
		PlayerPrefs.SetInt(GameConstants.modeNumber, gameManager.activeMode);
		// scrolValueConstant gets level + 1 even at level 10. shouldLevelScreenActive is set to 1
		// here, where clickOnHome stores 0.
		PlayerPrefs.SetInt(GameConstants.scrolValueConstant, gameManager.levelNumber + 1);
		PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 1);
		Application.LoadLevel (0);
	}
	// VIDEO WATCH  TO UPDATE COINS
	public void clickOnWatch(){
		// Tags the request so giveRewardOnVideo pays out for a video started from this button.
		GameConstants.checkForWatchVideo = "GameComplete";
		ConsoliGSSUtills.logScreen("Rewarded Video Button Pressed from Game Complete Dialogue");
		SoundManager._instance.buttonSound(1);
		ConsoliGSSUtills.showRewardedVideo ();
	}
	// VIDEO WATCH TO SKIP LEVEL
	 public void calickOnSkipLevelWatchVedio(){
		ConsoliGSSUtills.logScreen("Level Skiped WatchVideo Button Clicked");
		SoundManager._instance.buttonSound(1);
		ConsoliGSSUtills.showRewardedVideo ();
	 }
	//TO SET COMMON THINGS
	 public void commonThings( string text)
	{
		Time.timeScale = 1;
		SoundManager._instance.buttonSound(1);
		ConsoliGSSUtills.logScreen(text);
	}
	// TO GIVE THE REWARD ON VIDEO WATCH
	public void giveRewardOnVideo ()
	{
		Debug.Log ("In Game Complete giveRewardOnVideo");
		// Every rewarded-video end reaches this handler, and the string check decides whether to
		// pay. A stored 35 becomes 55 and is shown on both dialogues.
		if (GameConstants.checkForWatchVideo == "GameComplete") {
			Debug.Log ("In Game Complete Watch Video");
			int coins = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
			coins += 20;
			PlayerPrefs.SetInt (GameConstants.totalCoins, coins);
			totalCoinsText [0].text = coins.ToString ();
			totalCoinsText [1].text = coins.ToString ();
			SoundManager._instance.coinsCountingSound (1);
			Debug.Log (coins + " are total coins");
			ConsoliGSSUtills.logScreen ("Coins updated in leaderboard");
		}
	}
}
