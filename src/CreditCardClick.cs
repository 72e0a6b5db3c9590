using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The customer's card on the tray; a tap puts it into the card machine.
/// </summary>
public class CreditCardClick : MonoBehaviour, IPointerClickHandler {
	public void OnPointerClick(PointerEventData eventData)
	{
		SoundManager._instance.pickItemsSound(1);
		CreditCardMachine.Instance.insertCard(gameObject);
	}
}
