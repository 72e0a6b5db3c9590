using UnityEngine;

/// <summary>
/// An item on a shop floor: its price, whether orders may pick it, and the copy that the customer
/// takes once it has walked to it.
/// </summary>
public class Item : MonoBehaviour {
	public bool isFree;
	public bool isClickable;
	public int priceOfItem;
	public GameBoutiqueManager gameManager;

	public void onReachedDestination () {
		GameObject copy = Instantiate (gameObject);
		copy.GetComponent<Item> ().isClickable = false;
		gameManager.tapOnItem (copy);
	}
}
