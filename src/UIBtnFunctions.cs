/*
 * Moves a scrollbar while a left or right button is held and sets the animator's stateOfPlayer
 * parameter to match. Pointer down sets a direction flag and a direction state, Update then nudges
 * the scrollbar by 0.01 each frame while the flag is set, and pointer up clears the flag and sets
 * the matching idle state. isLeftButton chooses which direction an instance drives, and
 * updateAnimator replaces the animator it writes to. Update also keeps a smoothed frame time with
 * milliseconds and frames per second derived from it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIBtnFunctions : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
	public GameObject scrollView;
	public bool flagRight = false;
	public bool flagLeft = false;
	public bool isLeftButton = false;
	public Animator anim;
	public float valueOfScroll;
	public float smoothDeltaTime;
	public float msc;
	public float fps ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame moves the smoothed time 10 percent toward the latest delta, so 0.020 with a
		// new delta of 0.030 becomes 0.021.
		smoothDeltaTime += (Time.deltaTime - smoothDeltaTime) * .1f;
		msc = smoothDeltaTime * 1000.0f;
		fps = 1.0f / smoothDeltaTime;
		

		if (flagRight) {
			// The step is per frame and not scaled by time, so scroll speed follows the frame
			// rate; 100 frames cross the full 0 to 1 range.
			scrollView.GetComponent<Scrollbar> ().value = scrollView.GetComponent<Scrollbar> ().value + 0.01f;
		
			// Once the end is reached, the idle right state is set again on every frame the button
			// stays held.
			if(scrollView.GetComponent<Scrollbar> ().value >= 1.0f)
			{
				anim.SetInteger (GameConstants.stateOfPlayer, GameConstants.IdleRight);
			}
			
			
		}
		if (flagLeft) {
			scrollView.GetComponent<Scrollbar> ().value = scrollView.GetComponent<Scrollbar> ().value - 0.01f;
			if (scrollView.GetComponent<Scrollbar> ().value <= 0.0f) {
				anim.SetInteger (GameConstants.stateOfPlayer, GameConstants.IdleLeft);

			}
		}
	

	}
	#region IPointerDownHandler implementation
	public void OnPointerDown (PointerEventData eventData)
	{
		if (!isLeftButton) {
			// Pressed Right Button
			flagRight = true;
	
			anim.SetInteger (GameConstants.stateOfPlayer, GameConstants.Right);
		
		} else {
			// Pressed Left Button

			flagLeft = true;

			anim.SetInteger (GameConstants.stateOfPlayer, GameConstants.Left);
		}
	}

	#endregion

	#region IPointerUpHandler implementation
	public void OnPointerUp (PointerEventData eventData)
	{
		if (!isLeftButton) {
			//release right Button
			flagRight = false;
			anim.SetInteger (GameConstants.stateOfPlayer, GameConstants.IdleRight);

		} else {
			//release left Button
			flagLeft = false;
			anim.SetInteger (GameConstants.stateOfPlayer, GameConstants.IdleLeft);
		}
	}
	#endregion

	/// <summary>
	/// Replaces the animator that the press, release and end-of-scroll states are written to.
	/// </summary>
	public void updateAnimator(Animator animator)
	{
		anim = animator;
	}
}
