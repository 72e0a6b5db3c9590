/*
 * Runs one shopper through a visit. begin resets its state at a start spot; then either the shop
 * path walks it to the first floor spot and shows its order, or the counter path clones the order
 * into its basket there. While isWaiting is set, Update runs its timer, and taps collect items
 * until none are wanted, after which it walks to the counter for tagging. Payment and time-out
 * both send it through leave, which calls the customer manager's next step only after it reaches
 * the exit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One shopper: walks in, collects its order (mode 0) or waits at the counter with it (mode 1),
/// pays or runs out of time, and leaves. Each call starts it afresh, as it serves several customers.
/// </summary>
public class Customer : MonoBehaviour {

	[Header("Manager")]
	public CustomerManager customerManager;
	public Animator playerAnimation;

	[Header("Spots")]
	public GameObject[] floorSpots;
	public GameObject door, counter, exit;

	[Header("UI Stuff")]
	public Image[] orderImages;
	public Transform basket;
	public Image timer;
	public Image face;
	public Sprite normalFace, happyFace;

	[Header("Variables")]
	public float time;
	public float timeLeft;
	public bool isWaiting;
	public GameObject walkedTo;
	public List<GameObject> order = new List<GameObject>();
	public List<GameObject> wanted = new List<GameObject>();

	void Update ()
	{
		// Only a waiting customer loses time.
		if (!isWaiting) return;
		// The robot refills the time while it is out; the candy holds it while it shows.
		if (PowerUp._instance.robot.activeSelf) {
			timeLeft = time;
		} else if (!PowerUp._instance.candy.activeSelf) {
			timeLeft -= Time.deltaTime;
		}
		// The timer image shows the share of time left, so 15 of 60 seconds fills a quarter.
		timer.fillAmount = timeLeft / time;
		if (timeLeft <= 0) {
			timeOut ();
		}
	}

	void begin (List<GameObject> selectedItems, GameObject at)
	{
		// Cancels any walk from the previous visit so its callback cannot fire during the new one.
		LeanTween.cancel (gameObject);
		gameObject.SetActive (true);
		transform.position = at.transform.position;
		// The manager refills its list for the next customer, so the order is copied.
		order = new List<GameObject> (selectedItems);
		wanted = new List<GameObject> (selectedItems);
		walkedTo = null;
		isWaiting = false;
		timeLeft = time;
		timer.fillAmount = 1;
		changeExpressionStateToNormal ();
		for (int i = 0; i < orderImages.Length; i++) {
			orderImages[i].gameObject.SetActive (false);
		}
	}

	public void customerCallToShop (List<GameObject> selectedItems)
	{
		begin (selectedItems, door);
		walk (floorSpots[0], () => {
			for (int i = 0; i < order.Count; i++) {
				orderImages[i].sprite = order[i].GetComponent<Image> ().sprite;
				orderImages[i].gameObject.SetActive (true);
			}
			isWaiting = true;
			customerManager.gameManager.enableClickOfITems ();
		});
	}

	public void customerCallToCounter (List<GameObject> selectedItems)
	{
		begin (selectedItems, counter);
		playerAnimation.SetInteger (GameConstants.stateOfPlayer, GameConstants.IdleOnCashier);
		for (int i = 0; i < order.Count; i++) {
			Instantiate (order[i], basket);
		}
		isWaiting = true;
		customerManager.sendItemsForAddTag (basket.gameObject);
	}

	public void moveTowards (GameObject item, int index)
	{
		walkedTo = item;
		walk (floorSpots[index], () => customerManager.playerReachedOnDestinition (item));
	}

	public void tapOnItem (GameObject itemClone)
	{
		// If the last spot walked to holds nothing still wanted, the tap only discards the clone.
		if (!wanted.Contains (walkedTo)) {
			Destroy (itemClone);
			return;
		}
		itemClone.transform.SetParent (basket);
		itemClone.transform.localPosition = Vector3.zero;
		// IndexOf finds the item's slot in the original order, because wanted shrinks but order
		// does not.
		orderImages[order.IndexOf (walkedTo)].gameObject.SetActive (false);
		wanted.Remove (walkedTo);
		if (wanted.Count == 0) {
			customerManager.gameManager.disbaleClickOfITems ();
			customerManager.enableCashierModule ();
			walk (counter, () => {
				playerAnimation.SetInteger (GameConstants.stateOfPlayer, GameConstants.IdleOnCashier);
				customerManager.sendItemsForAddTag (basket.gameObject);
			});
		}
	}

	void timeOut ()
	{
		isWaiting = false;
		customerManager.gameManager.disbaleClickOfITems ();
		customerManager.customerTimeOverManageThings ();
		customerManager.doOffCashierModule ();
		emptyBasket ();
		leave (customerManager.customerTimeOutSendNext);
	}

	public void paymentDone ()
	{
		isWaiting = false;
		int total = 0;
		for (int i = 0; i < order.Count; i++) {
			// The reward is the sum of the ordered prices, so items of 5 and 12 give 17.
			total += order[i].GetComponent<Item> ().priceOfItem;
		}
		customerManager.giveRewardAndUpdateUI (total);
		customerManager.doOffCashierModule ();
		leave (customerManager.customerSevedSendNextCustomer);
	}

	void leave (System.Action next)
	{
		for (int i = 0; i < orderImages.Length; i++) {
			orderImages[i].gameObject.SetActive (false);
		}
		walk (exit, () => {
			emptyBasket ();
			gameObject.SetActive (false);
			// next runs only after the customer is hidden, so the manager can start it on a new
			// visit at once.
			next ();
		});
	}

	void emptyBasket ()
	{
		// Destroy takes effect at the end of the frame, so the children stay in place and the
		// index walk reaches all of them.
		for (int i = 0; i < basket.childCount; i++) {
			Destroy (basket.GetChild (i).gameObject);
		}
	}

	void walk (GameObject to, System.Action reached)
	{
		// A new walk replaces any running one, and the old walk's completion callback is dropped.
		LeanTween.cancel (gameObject);
		// Facing comes from comparing x only, and the idle pose keeps the same side.
		bool left = to.transform.position.x < transform.position.x;
		playerAnimation.SetInteger (GameConstants.stateOfPlayer, left ? GameConstants.Left : GameConstants.Right);
		LeanTween.move (gameObject, to.transform.position, 1f).setOnComplete (() => {
			playerAnimation.SetInteger (GameConstants.stateOfPlayer, left ? GameConstants.IdleLeft : GameConstants.IdleRight);
			reached ();
		});
	}

	public void changeExpressionStateToHappy ()
	{
		face.sprite = happyFace;
	}

	public void changeExpressionStateToNormal ()
	{
		face.sprite = normalFace;
	}
}
