/*
 * Keeps the player's coin balance in PlayerPrefs, plus a separate count of coins earned in this
 * scene. addCoins and SubtractCoins each re-read the stored total, change it, save it and then
 * call showCoins. showCoins displays earnCoins in child 0 and plays the Animation on child 1. The
 * first instance to run Awake becomes the static _instance, which PowerUp uses to charge coins.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Coins:MonoBehaviour {
	public static Coins _instance;
	public int totalCoins = 0;
	/// <summary>
	/// Coins earned in this scene. showCoins displays this value, not the stored total.
	/// </summary>
	public int earnCoins;
	public ParticleSystem coinsParticles;

	void Awake () 
	{
		if (_instance == null) {
			_instance = this;
		}
	}

	void Start () {
		totalCoins = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
		transform.GetChild (0).GetComponent<Text> ().text = totalCoins.ToString ();
		transform.GetChild(0).GetComponent<Text>().text = "0";
	}

	public void addCoins (int coins)
	{
		Debug.Log ("Added");
		StartCoroutine (playCoinsSound ());
		earnCoins += coins;
		// Re-reading here picks up writes made elsewhere, such as the video reward in
		// GameComplete. For example, a stored 50 plus coins 10 saves 60.
		totalCoins = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
		totalCoins = totalCoins  + coins;
		coinsParticles.gameObject.SetActive (true);
		coinsParticles.Play ();
		PlayerPrefs.SetInt (GameConstants.totalCoins, totalCoins);
		ConsoliGSSUtills.logScreen("Coins updated in leaderboard");
		showCoins ();
	}
	public void SubtractCoins (int coins)
	{
		SoundManager._instance.coinsDeductSound(1);
		totalCoins = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
		// The stored total always drops; a cost covered by this level's earnings also comes out of
		// earnCoins.
		if (coins <= earnCoins) {
			earnCoins -= coins;
		}
		totalCoins = totalCoins - coins;
		PlayerPrefs.SetInt (GameConstants.totalCoins, totalCoins);
		ConsoliGSSUtills.logScreen("Coins updated in leaderboard");
		showCoins ();
	}
	public void showCoins() {
		transform.GetChild (0).GetComponent<Text>().text = earnCoins.ToString();
		transform.GetChild (1).GetComponent<Animation> ().Play ();
	}
	private IEnumerator playCoinsSound ()
	{
		yield return new WaitForSeconds (0.3f);
		SoundManager._instance.coinsAddSound (1);
		SoundManager._instance.coinsAddSound (1);
	}
	void Update () {
	  
	}
}
