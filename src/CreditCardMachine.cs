using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Card machine: grows and shows the bill when a card goes in; OK approves and prints the receipt.
/// </summary>
public class CreditCardMachine : MonoBehaviour {
	public static CreditCardMachine Instance;

	[Header("Machine")]
	public Text display;
	public GameObject okButton, cardSlot, creditCard;

	void Awake()
	{
		if (Instance == null) Instance = this;
	}

	public void insertCard(GameObject card)
	{
		// A card goes in once; the next customer brings a new copy.
		if (creditCard == card) return;
		creditCard = card;
		LeanTween.move(card, cardSlot.transform.position, 0.3f);
		LeanTween.scale(gameObject, Vector3.one, 0.3f);
		display.text = "$" + SMPOSMachine.Instance.total;
		okButton.SetActive(true);
	}

	public void clickOnOK()
	{
		SoundManager._instance.buttonSound(1);
		ReturnCurrency._instance.recieveCreditCard(creditCard);
		scalDownMachine();
		clearButtonOfCreditCard();
		SMPOSMachine.Instance.reciept.SetActive(true);
	}

	public void clearButtonOfCreditCard()
	{
		display.text = "";
		okButton.SetActive(false);
	}

	public void scalDownMachine()
	{
		LeanTween.scale(gameObject, new Vector3(0.3f, 0.3f, 0.3f), 0.3f);
	}
}
