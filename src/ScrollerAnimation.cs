/*
 * Whenever the object is enabled, slides the scrollbar from 1 to 0 over 0.6 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollerAnimation : MonoBehaviour {

	public Scrollbar bar;
	void OnEnable () {
		LeanTween.value(1 , 0 , 0.6f).setOnUpdate((float value)=>{
			bar.value = value;
		});
	}
}
