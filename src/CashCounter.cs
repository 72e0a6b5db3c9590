using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Scanner at the counter: lines the customer's items up on the belt, brings them to the scanner
/// one by one and scans each on a tap; after the last one the customer pays the POS total.
/// </summary>
public class CashCounter : MonoBehaviour, IPointerClickHandler {

	[Header("Manager")]
	public GameBoutiqueManager gameManager;

	[Header("Belt")]
	public GameObject[] beltPositions;
	public GameObject scannedPosition;

	[Header("Lists")]
	public List<GameObject> items = new List<GameObject>();
	private int nextItem;
	private GameObject itemOnScanner;

	public void assignItemsToCashCounter(GameObject basket)
	{
		// The items stay children of the basket, so they leave with the customer.
		items.Clear();
		nextItem = 0;
		for (int i = 0; i < basket.transform.childCount; i++)
		{
			items.Add(basket.transform.GetChild(i).gameObject);
			items[i].transform.position = beltPositions[i].transform.position;
		}
		gameManager.sendNextItemOnRollingBelt();
	}

	public void sendItemOnRollingBelt()
	{
		if (nextItem < items.Count)
		{
			itemOnScanner = items[nextItem++];
			LeanTween.move(itemOnScanner, transform.position, 0.5f);
		}
		else
		{
			CurrencyManager._instance.startPayment(SMPOSMachine.Instance.total);
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// Nothing to scan once the item is scanned or the counter was cleared.
		if (!items.Contains(itemOnScanner)) return;
		SoundManager._instance.calculatorSound(1);
		SMPOSMachine.Instance.addPrice(itemOnScanner.GetComponent<Item>().priceOfItem);
		LeanTween.move(itemOnScanner, scannedPosition.transform.position, 0.5f);
		itemOnScanner = null;
		gameManager.changeStateToNormal();
		gameManager.sendNextItemOnRollingBelt();
	}
}
