/*
 * Lets the player hand back one note as change by clicking it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ReturnCurrencyClick : MonoBehaviour, IPointerClickHandler
{
    [Header("Managers")]
    public CurrencyManager currencyManager;
    public GameObject positionObject;

    public double noteValue, cashToReturn;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	public void OnPointerClick(PointerEventData eventData)
    {
        noteValue = transform.GetComponent<CurrencyValue>().currencyValue;
        cashToReturn = CurrencyManager._instance.getReturnCash();
        Debug.Log(cashToReturn);
        // A note is given only if it fits in the change still to return: with 15 left, a 10 note
        // leaves 5, while a 20 note is ignored.
        if (cashToReturn >= noteValue)
        {
            CurrencyManager._instance.returnCashUpdate(cashToReturn - noteValue);

            transform.localScale = Vector3.one;
            SoundManager._instance.pickItemsSound(1);
            GetComponent<Image>().color = Color.white;
            currencyManager.purse.GetComponent<ReturnCurrency>().recieveceMoney(this.gameObject);
        }
    }
}
