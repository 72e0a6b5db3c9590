/*
 * Slides this object from the first to the second of its positions with LeanTween over
 * timeToReachPosition seconds. When each tween completes, it jumps back to the first point and
 * starts again, so from Start the slide repeats until stopAnimation cancels it. changeImage is a
 * separate coroutine that swaps the Image sprite from spriteToChange every timeTochangeimage
 * seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AnimationScript : MonoBehaviour {
	public Transform[] positions;
	public Sprite[] spriteToChange;
	public float timeToReachPosition ;
	public float timeTochangeimage;
	public Coroutine corutineOfAnimation ;
	public int CounterOfImageAnimation;
	void Start()
	{
		playAnimation ();
	}
	public void playAnimation()
	{
		startAnimation ();
	}


	public void startAnimation()
	{
		// With fewer than two positions there is no start and end point, so nothing moves.
		if (positions.Length > 1) {
			this.transform.gameObject.SetActive (false);
			this.transform.position = positions [0].transform.position;
			this.transform.gameObject.SetActive (true);
			// Cancelling earlier tweens first keeps two moves from acting on the same object when
			// the cycle restarts.
			LeanTween.cancel (this.transform.gameObject);
			LeanTween.move (this.transform.gameObject, positions [1].transform.position, timeToReachPosition).setOnComplete (() =>
			{
				playAnimation ();
			});
		}
	}

	IEnumerator changeImage()
	{
		CounterOfImageAnimation = spriteToChange.Length ;

		int Counter = 0;
		if (CounterOfImageAnimation > 1) {
			while (true) {
				yield return new WaitForSeconds (timeTochangeimage);
				Counter++;
				this.transform.GetComponent<Image> ().sprite = spriteToChange [Counter];
				yield return new WaitForSeconds (timeTochangeimage);
				if (Counter == CounterOfImageAnimation-1) {
					Counter = 0;
				}
				this.transform.GetComponent<Image> ().sprite = spriteToChange [Counter];
				yield return new WaitForSeconds (timeTochangeimage);
			}
		}
	}

	public void stopAnimation(){
		LeanTween.cancel (this.transform.gameObject);
		StopCoroutine (corutineOfAnimation);
	}
}
