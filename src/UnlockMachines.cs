/*
 * Runs the purchase dialog for the credit card machine. buyCreditCardMachine shows the coin total
 * and an affordable or unaffordable message, scales the dialog in and pauses time when that
 * finishes. clickOnOK, if coins suffice, stores the unlock flag, reveals the machine with a short
 * bounce and subtracts the cost; OK and cancel both restore time and scale the dialog down, hiding
 * it and its parent at the end. unlockCreditCardMachine reads the stored flag, so it applies the
 * unlocked look whenever the flag is already set. Awake keeps the first instance in a static
 * field.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockMachines : MonoBehaviour {
	public GameBoutiqueManager gameboutiqueManager;
	public static UnlockMachines _instance;

	
	public int CostOfCreditCardMachine;
	public GameObject creditCardMAchine;
	public GameObject dialogue;
	public GameObject lockOfMachine;
	public Text coinsText;

	// Use this for initialization
	void Start () {
	
	}
	void Awake()
	{
		// Only the first instance to wake is kept; later instances leave _instance unchanged.
		if (_instance == null) {
			_instance = this;
		}
	}
	public void buyCreditCardMachine()
	{
		dialogue.transform.parent.gameObject.SetActive (true);

		int coins = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
		coinsText.text = coins.ToString ();
		// A cost equal to the total counts as affordable; clickOnOK repeats the check against the
		// coins stored at that moment.
		if (CostOfCreditCardMachine <= coins) {
			
			// Child index 2 of the dialog must hold the Text that shows the message.
			dialogue.transform.GetChild (2).GetComponent<Text> ().text = "You can be unlocked this machine by <color=yellow>" + CostOfCreditCardMachine.ToString () + "</color>" + "  Coins. Do you Want to unlock?";
		} else {
			dialogue.transform.GetChild (2).GetComponent<Text> ().text = "You can be unlocked this machine by <color=yellow>" + CostOfCreditCardMachine.ToString () + "</color>" + "  Coins. You don't have enough coins.";
		}
		dialogue.SetActive (true);
		// stopGame runs only after the 0.3 second scale-in ends, so the pause starts once the
		// dialog is fully shown.
		LeanTween.scale (dialogue
			, Vector3.one, 0.3f).setOnComplete(stopGame);
		SoundManager._instance.popUpSound (1f);
		SoundManager._instance.buttonSound (1f);
	}

	public void stopGame()
	{
		// A zero time scale pauses anything driven by scaled time until clickOnOK or clickOnNotOk
		// sets it back to 1.
		Time.timeScale = 0f;
	}

	public void clickOnOK(GameObject lockButton)
	{ 
		SoundManager._instance.buttonSound (1f);

		int coins = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
		if (CostOfCreditCardMachine <= coins) {
			// The flag is saved first because unlockCreditCardMachine does nothing unless it reads
			// 1.
			PlayerPrefs.SetInt (GameConstants.unlockCrediteCardMachine, 1);
			unlockCreditCardMachine ();
			lockButton.SetActive(false);
			// The machine grows to 0.4 and then shrinks back to 0.3, 0.2 seconds each, as a short
			// pop.
			LeanTween.scale (creditCardMAchine
				, new Vector3 (0.4f, 0.4f, 0.4f), 0.2f).setOnComplete (()=>{
					LeanTween.scale (creditCardMAchine
						, new Vector3 (0.3f, 0.3f, 0.3f), 0.2f);
				});
			Coins._instance.SubtractCoins (CostOfCreditCardMachine);
			SoundManager._instance.itemUnlockSound (1f);
		}
		// Time runs again before the closing scale starts, so runGame can fire at its end; an
		// opening scale still running is cancelled so it cannot stop the game again.
		Time.timeScale = 1f;
		LeanTween.cancel (dialogue);
		SoundManager._instance.popDownSound (1f);
		// The dialog shrinks to 0.3 rather than zero; runGame then hides it and its parent.
		LeanTween.scale (dialogue
			, new Vector3 (0.3f, 0.3f, 0.3f), 0.3f).setOnComplete(runGame);
	}

	public void clickOnNotOk()
	{
		// The same closing sequence as clickOnOK, with no purchase.
		Time.timeScale = 1f;
		LeanTween.cancel (dialogue);
		SoundManager._instance.popDownSound (1f);
		LeanTween.scale (dialogue
			, new Vector3 (0.3f, 0.3f, 0.3f), 0.3f).setOnComplete(runGame);
	}
	public void runGame()
	{
		// The parent is hidden as well because buyCreditCardMachine activated it before the
		// dialog.
		dialogue.transform.parent.gameObject.SetActive(false);
		dialogue.SetActive (false);
	}
	public void unlockCreditCardMachine()
	{
		// When the stored flag is not 1 the machine keeps its current look and the achievement
		// call is skipped.
		if(PlayerPrefs.GetInt(GameConstants.unlockCrediteCardMachine,0) == 1)
		{
			Color col = creditCardMAchine.GetComponent<Image> ().color;
			// Only the alpha changes; the image's color channels stay as they were.
			col.a = 1f;
			creditCardMAchine.GetComponent<Image> ().color = col;
			lockOfMachine.SetActive (false);
			// Every call made while the flag is set calls unlock5thAchievement again, so repeated
			// calls repeat it.
			gameboutiqueManager.unlock5thAchievement ();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
