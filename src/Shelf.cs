using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The tappable part of a shop floor item: a tap sends the customer to destinitionIndex while the
/// item is clickable.
/// </summary>
public class Shelf : MonoBehaviour, IPointerClickHandler {
	public delegate void MachineClicked (GameObject instanceOfMachine, int destinitionIndex);
	public static event MachineClicked onMachineClicked;
	public int destinitionIndex;

	public void OnPointerClick (PointerEventData eventData) {
		if (GetComponent<Item> ().isClickable) {
			onMachineClicked (gameObject, destinitionIndex);
		}
	}
}
