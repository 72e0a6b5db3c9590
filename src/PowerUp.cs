/*
 * Sells two power-ups for coins. refreshTime and stopTime compare the stored balance with the
 * price. With enough coins they apply the power-up at once and charge through Coins._instance;
 * otherwise they open the dialogue offering more coins. powerUpNumber records why the dialogue
 * opened, so clickOnOK knows whether to open the shop. A dialogue or the shop freezes time when
 * its scale-in ends, and clickOnOK, clickOnNotOk and clickOnCrossButtonOfShop each set timeScale
 * back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class PowerUp : MonoBehaviour {

	public static PowerUp _instance;
	public int costOfRefreshTime;
	public int costOfCandy;
	public GameObject[] robotPositions;
	public Sprite[] candyImages;
	public GameObject candy;
	public GameObject robot;
	public GameObject dialogue;
	public GameObject shop;
	/// <summary>
	/// Value 3 means the balance was short, and clickOnOK then opens the shop. Values 1 and 2 are
	/// set only when the first-use dialogue of the refresh or candy power-up opens.
	/// </summary>
	public int powerUpNumber;
	void Start () {
	 
	}

	void Awake () 
	{
		if (_instance == null) {
			_instance = this;
		}
	}

	public void refreshTime ()
	{
		int coins = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
		// With enough coins the power-up applies at once; the text is for the first-time dialogue
		// below.
		if (costOfRefreshTime <= coins) {
			dialogue.transform.GetChild(0).GetComponent<Text>().text = "You can refresh the time of customer with this power up by " + costOfRefreshTime.ToString() + " Coins. Do you Want use this?";
			robotRefreshTime ();
		} else {
			dialogue.transform.GetChild(0).GetComponent<Text>().text = "You don't have enough coins. Do you want to get more coins?";
			powerUpNumber = 3;
			dialogue.transform.parent.gameObject.SetActive (true);
			// stopGame runs only after the 0.3 second scale-in finishes, so the dialogue is fully
			// shown before time stops.
			LeanTween.scale(dialogue, Vector3.one, 0.3f).setOnComplete (stopGame);
		}
		// On the first use the dialogue opens whatever the balance; powerUpNumber stays 3 when coins
		// are too few, so OK still opens the shop.
		if (PlayerPrefs.GetInt (GameConstants.isRobotDialogueShown, 0) == 0) 
		{
			PlayerPrefs.SetInt (GameConstants.isRobotDialogueShown, 1);
			dialogue.transform.parent.gameObject.SetActive (true);
			powerUpNumber = costOfRefreshTime <= coins ? 1 : 3;
			LeanTween.scale(dialogue, Vector3.one, 0.3f).setOnComplete (stopGame);
		}
		SoundManager._instance.buttonSound (1);
	}
	public void stopGame ()
	{
		Time.timeScale = 0;
	}
	public void resetPositionOfRobot ()
	{
		robot.SetActive (false);
		// The robot is hidden first, then moved back to robotPositions[1] in 0.1 seconds, ready
		// for the next use.
		LeanTween.move (robot, robotPositions [1].transform.position, 0.1f);
	}
	public void stopTime ()
	{
		int coins = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
		if (costOfCandy <= coins) {
			dialogue.transform.GetChild(0).GetComponent<Text>().text = "You can stop the time of customer with this power up by " + costOfCandy.ToString() + " Coins. Do you Want use this?";
			candyStopTime ();
		} else {
			dialogue.transform.GetChild(0).GetComponent<Text>().text = "You don't have enough coins. Do you want to get more coins?";
			powerUpNumber = 3;
			dialogue.transform.parent.gameObject.SetActive (true);
			LeanTween.scale(dialogue, Vector3.one, 0.3f).setOnComplete (stopGame);
		}
		// Applies the same first-use rule as refreshTime, with its own flag. For example, a first
		// candy use with 20 coins and a cost of 15 charges at once and also opens the dialogue
		// with powerUpNumber 2.
		if (PlayerPrefs.GetInt (GameConstants.isCandyDialogueShown, 0) == 0) {
			PlayerPrefs.SetInt (GameConstants.isCandyDialogueShown, 1);
			dialogue.transform.parent.gameObject.SetActive (true);
			LeanTween.scale(dialogue, Vector3.one, 0.3f).setOnComplete (stopGame);
			powerUpNumber = costOfCandy <= coins ? 2 : 3;
		}
		SoundManager._instance.buttonSound (1);
	}
	public void clickOnOK ()
	{
		SoundManager._instance.buttonSound(1);
		// Time is resumed before the closing tweens so they can run, and an opening tween still
		// running is cancelled so it cannot stop the game again.
		Time.timeScale = 1;
		LeanTween.cancel (dialogue);
		if (powerUpNumber == 3) {
			shop.transform.parent.gameObject.SetActive (true);
			// The shop freezes time once its own scale-in ends, and clickOnCrossButtonOfShop
			// resumes it.
			LeanTween.scale (shop, Vector3.one, 0.3f).setOnComplete (stopGame);
		}
		// Shrinks the dialogue to 0.3 scale and then hides its parent through runGame, whether or
		// not the shop opened.
		LeanTween.scale (dialogue, new Vector3 (0.3f, 0.3f, 0.3f), 0.3f).setOnComplete (runGame);
	}
	public void clickOnNotOk ()
	{
		Time.timeScale = 1;
		LeanTween.cancel (dialogue);
		LeanTween.scale (dialogue, new Vector3 (0.3f, 0.3f, 0.3f), 0.3f).setOnComplete (runGame);
	}
	public void runGame ()
	{
		dialogue.transform.parent.gameObject.SetActive (false);
	}

	public void robotRefreshTime ()
	{
		transform.GetChild (0).GetComponent<Animation> ().Play ();
		// Charging goes through Coins, which also lowers earnCoins when this scene's earnings
		// cover the cost.
		Coins._instance.SubtractCoins (costOfRefreshTime);
		robot.SetActive (true);
		SoundManager._instance.timeRefreshSound (1);
		// The robot travels to robotPositions[0] over one second. On arrival resetPositionOfRobot
		// hides it and sends it back.
		LeanTween.move (robot, robotPositions [0].transform.position, 1f).setOnComplete (resetPositionOfRobot);
	}
	public void candyStopTime ()
	{
		transform.GetChild (1).GetComponent<Animation> ().Play ();
		Coins._instance.SubtractCoins (costOfCandy);
		SoundManager._instance.timeStopSound (1);
		candy.SetActive (true);
		StartCoroutine (changeImageOfCandy ());
	}
	private IEnumerator changeImageOfCandy ()   
	{
		// Makes 30 random sprite picks, 0.08 seconds apart; the 30th pick hides the candy, about
		// 29 × 0.08 ≈ 2.3 seconds after the first. The int overload of Random.Range excludes its
		// upper bound, so every index stays inside candyImages.
		int time = 30;
		while (true) {
			int randomImages = Random.Range (0 , candyImages.Length);
			candy.GetComponent<Image> ().sprite = candyImages [randomImages];
			time--;
			if (time == 0) {
				candy.SetActive (false);
				break;
			}
			yield return new WaitForSeconds (0.08f);
		}
	}
	public void clickOnCrossButtonOfShop ()
	{
		Time.timeScale = 1;
		// Cancels a shop scale-in that is still running so its stopGame callback cannot freeze the
		// game after closing. The dialogue is shrunk again but is not hidden here.
		LeanTween.cancel (shop);
		SoundManager._instance.buttonSound (1);
		shop.transform.parent.gameObject.SetActive (false);
		LeanTween.scale(dialogue, new Vector3(0.3f,0.3f,0.3f), 0.3f);
	}


	void Update () {
	}
}
