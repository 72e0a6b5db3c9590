/*
 * Runs one payment. startPayment brings the purse in and fills the tray with either a card or
 * notes that cover the bill, and managerPayemnt works out the change and opens the drawer.
 * returnCashUpdate tracks the change still owed and, at zero, sweeps the notes into the drawer and
 * shows the receipt. putPurseBack then closes everything and reports to the game manager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Payment at the counter: the customer's purse and tray with its cash or card, the change owed
/// and the drawer (cashierMachine, child 0 open).
/// </summary>
public class CurrencyManager : MonoBehaviour {
	public static CurrencyManager _instance;

	[Header("Manager")]
	public GameBoutiqueManager gameManager;

	[Header("Game Objects")]
	public GameObject purse, cashierMachine, creditCardTemplate, creditCard;
	public GameObject[] pursePositions, cashNotes;
	public GameObject[] currencyNotes = new GameObject[0];
	public Text returnCashText;

	[Header("Payment")]
	public List<double> cashGivenByCustomer = new List<double>();
	private double bill, returnCash;

	void Awake()
	{
		// The first instance to wake stays the shared one.
		if (_instance == null) _instance = this;
	}

	public void startPayment(double total)
	{
		bill = total;
		GameObject tray = transform.GetChild(0).gameObject;
		purse.SetActive(true);
		purse.transform.position = pursePositions[1].transform.position;
		LeanTween.scale(purse, Vector3.one, 0.5f);
		LeanTween.move(purse, pursePositions[0].transform.position, 0.5f);
		tray.SetActive(true);
		tray.transform.localScale = Vector3.one;
		SoundManager._instance.currencyNoteSound(1);
		cashGivenByCustomer.Clear();
		// With the card machine unlocked, half the payments come as a card, which skips the cash
		// and change steps.
		if (PlayerPrefs.GetInt(GameConstants.unlockCrediteCardMachine, 0) == 1 && Random.Range(0, 2) == 0)
		{
			creditCard = Instantiate(creditCardTemplate, tray.transform);
			creditCard.SetActive(true);
			return;
		}
		// cashNotes rise in value: the smallest note that covers what is left, else the largest.
		List<GameObject> given = new List<GameObject>();
		double left = bill;
		while (left > 0)
		{
			int pick = cashNotes.Length - 1;
			// Scanning down from the largest note keeps the lowest index that covers what is left;
			// a bill of 27 takes one 50, and a bill of 230 takes 100, 100 and 50.
			for (int i = pick; i >= 0; i--)
			{
				if (cashNotes[i].GetComponent<CurrencyValue>().currencyValue >= left) pick = i;
			}
			GameObject note = Instantiate(cashNotes[pick], tray.transform);
			note.SetActive(true);
			note.transform.localPosition = new Vector3(given.Count * 30, 0, 0);
			given.Add(note);
			cashGivenByCustomer.Add(note.GetComponent<CurrencyValue>().currencyValue);
			left -= cashGivenByCustomer[given.Count - 1];
		}
		currencyNotes = given.ToArray();
		managerPayemnt();
		// Exact money finishes at once, as with a bill of 50, and so does a bill of zero or less,
		// which gives no notes.
		if (returnCash == 0) returnCashUpdate(0);
	}

	public void managerPayemnt()
	{
		double given = 0;
		foreach (double value in cashGivenByCustomer) given += value;
		// With a 50 note against a bill of 27 this is 23, shown as $23.
		returnCash = cashGivenByCustomer.Count == 0 ? 0 : given - bill;
		returnCashText.text = "$" + returnCash;
		cashierMachine.transform.GetChild(0).gameObject.SetActive(true);
	}

	public double getReturnCash()
	{
		return returnCash;
	}

	public void returnCashUpdate(double value)
	{
		returnCash = value;
		returnCashText.text = "$" + returnCash;
		// Until the change reaches zero, the notes stay in the tray.
		if (returnCash > 0) return;
		foreach (GameObject note in currencyNotes)
		{
			LeanTween.move(note, cashierMachine.transform.GetChild(0).position, 0.3f).setOnComplete(() => Destroy(note));
		}
		currencyNotes = new GameObject[0];
		SMPOSMachine.Instance.reciept.SetActive(true);
	}

	public void putPurseBack()
	{
		LeanTween.scale(purse, new Vector3(0.2f, 0.2f, 0.2f), 0.5f);
		LeanTween.move(purse, pursePositions[1].transform.position, 0.5f).setOnComplete(() =>
		{
			// A quick receipt can beat the card into the purse; it goes with the purse.
			if (creditCard != null) Destroy(creditCard);
			purse.transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(0).gameObject.SetActive(false);
			purse.SetActive(false);
			cashierMachine.transform.GetChild(0).gameObject.SetActive(false);
			gameManager.paymentDoneOfCustomer();
		});
	}
}
