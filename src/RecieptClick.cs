using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The printed receipt: the tutorial hand points at it while it shows, and the first tap hands it
/// over.
/// </summary>
public class RecieptClick : MonoBehaviour, IPointerClickHandler {
	public GameObject positionObject;
	private bool handedOver;

	void OnEnable()
	{
		handedOver = false;
		Tutorial.instance.MoveHandOnPositionAndClick(gameObject);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (handedOver) return;
		handedOver = true;
		RecieveRecipt._instance.recieveceRecipt(gameObject);
	}
}
