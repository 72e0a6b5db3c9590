/*
 * Shows a hand sprite that guides the player. MoveHandOnPositionAndClick puts the hand on a target
 * and loops a tap by swapping two sprites, using 0.3 second scale tweens on dummy as a timer.
 * draggingHand loops the hand from one object to another. Both loops restart themselves from tween
 * callbacks until offTutorial cancels the tweens on dummy and hand.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tutorial : MonoBehaviour {

	public static Tutorial instance;
	public GameBoutiqueManager gameManger;
	//OBJECTS
	[Header("GameObject")]
	public GameObject hand;
	public GameObject dummy;
	public GameObject toObject;
	public GameObject fromObject;
	//SPRITES
	[Header("UI Stuff")]
	public Sprite[] handsImages;
	



	 void Awake () {
		if (instance == null) {
			instance = this;
		}
	}

	void OnDestroy()
	{
		
	}

	public void MoveHandOnPositionAndClick (GameObject position)  
	{
		if (position != null) {
			hand.SetActive (true);
			hand.transform.position = position.transform.position;
			startClicking (position);
		}
	}


	private void startClicking (GameObject position)   
	{
		hand.GetComponent<Image>().sprite = handsImages[0];
		// Cancelling first stops repeated calls from stacking several click loops on dummy.
		LeanTween.cancel(dummy);
		LeanTween.scale (dummy, Vector3.one, 0.3f).setOnComplete (()=>{
			// The position is read again each cycle, so the hand follows a moving target. A
			// destroyed target compares equal to null in Unity, so the hand stays put while the
			// loop goes on.
			if (position != null) {
				Debug.Log (position.name);
				hand.transform.position = position.transform.position;
			}
			hand.GetComponent<Image>().sprite = handsImages[1];
			LeanTween.scale (dummy, Vector3.one, 0.3f).setOnComplete (()=>{
				startClicking (position);
			});
		});
	}

	public void draggingHand (GameObject from, GameObject to)  
	{
		fromObject = from;
		toObject = to;
		hand.transform.position = fromObject.transform.position;
		startMovingHand ();
	}


	private void startMovingHand ()  
	{
		hand.SetActive (true);
		hand.GetComponent<Image>().sprite = handsImages[0];
		LeanTween.move (hand, toObject.transform.position, 0.5f).setOnComplete (()=>{
			// The hand is hidden while it returns, so each pass shows only the movement from the
			// start to the target.
			hand.SetActive (false);
			LeanTween.move (hand, fromObject.transform.position, 0.5f).setOnComplete (()=>{
				startMovingHand ();
			});
		});
	}



	public void offTutorial ()  
	{
		LeanTween.cancel (dummy);
		// Both loops have to be cancelled: the drag loop's tweens run on hand and the click loop's
		// tweens run on dummy.
		LeanTween.cancel (hand);
		hand.SetActive (false);
	}
	
	public void clickOnOnButton(GameObject objectToOff){
		SoundManager._instance.buttonSound(1);
		objectToOff.SetActive(false);
		gameManger.okButtonPressOFTutorial();
	}
}
