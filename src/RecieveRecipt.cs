/*
 * Animates a receipt into the purse. The receipt moves to this object's third child, then the
 * first child is shown and the receipt moves to the second child. Finally it is parked hidden at
 * its own position object before the purse is put back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RecieveRecipt : MonoBehaviour {
    public static RecieveRecipt _instance;

	void Start () {
		
	}
	
	void Awake () {
        // The first instance to wake keeps _instance; later ones leave it alone.
        if (_instance == null)
        {
            _instance = this;
        }
    }

    public void recieveceRecipt(GameObject reciept)
    {
        Tutorial.instance.offTutorial();
        // The same random 0.2 to 0.3 second duration is used for each of the first two legs.
        float randomWait = Random.Range(0.2f,0.3f);
        SoundManager._instance.popUpSound(1);

        LeanTween.move(reciept, transform.GetChild(2).position, randomWait);

        StartCoroutine(moveMoneyInPurse(randomWait, reciept));
    }

    IEnumerator moveMoneyInPurse(float wait, GameObject recipt)
    {
        yield return new WaitForSeconds(wait);
        transform.GetChild(0).gameObject.SetActive(true);
        LeanTween.move(recipt, transform.GetChild(1).position, wait);

        yield return new WaitForSeconds(wait);
        LeanTween.rotate(recipt, Vector3.zero, 0.1f);

        // move to end of purse with opacity value is 0 and then after decalring not destroyed set opacity value to 1
        Color opacityOfImage = recipt.GetComponent<UnityEngine.UI.Image>().color;
        opacityOfImage.a = 0f;

        recipt.GetComponent<UnityEngine.UI.Image>().color = opacityOfImage;
        LeanTween.move(recipt.gameObject, recipt.GetComponent<RecieptClick>().positionObject.transform.position, 0.1f);

        yield return new WaitForSeconds(0.2f);
        opacityOfImage.a = 1;
        recipt.GetComponent<UnityEngine.UI.Image>().color = opacityOfImage;
        recipt.SetActive(false);
        
        Tutorial.instance.offTutorial();
        CurrencyManager._instance.putPurseBack();
    }
}
