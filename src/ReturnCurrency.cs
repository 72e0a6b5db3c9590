/*
 * Animates change handed back to the customer. A note or credit card shrinks, turns 90 degrees and
 * moves to this object's third child, then moves to its second child while the first child is
 * shown. Credit cards are destroyed there; notes return at full size and opacity to their own
 * positionObject. The first child is hidden at the end of each pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReturnCurrency : MonoBehaviour
{
    public static ReturnCurrency _instance;
    /// <summary>
    /// Duration of each leg of the latest hand-back; each note's scale back to full size uses the
    /// duration its own coroutine was given.
    /// </summary>
    private float randomWait;
    void Start()
    {

    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    public void recieveceMoney(GameObject money)
    {
        SoundManager._instance.currencyNoteSound(1);
        randomWait = Random.Range(0.2f, 0.3f);

        LeanTween.scale(money, new Vector3(0.6f, 0.6f, 0.6f), randomWait);
        LeanTween.rotate(money, new Vector3(0f, 0f, 90f), randomWait);
        LeanTween.move(money, transform.GetChild(2).position, randomWait);

        StartCoroutine(moveMoneyInPurse(randomWait, money));
    }

    public void recieveCreditCard(GameObject creditCard)
    {
        // Cards take 1 to 1.3 seconds per leg, against 0.2 to 0.3 for notes.
        randomWait = Random.Range(1f, 1.3f);

        LeanTween.scale(creditCard, new Vector3(0.6f, 0.6f, 0.6f), randomWait);
        LeanTween.rotate(creditCard, new Vector3(0f, 0f, 90f), randomWait);
        LeanTween.move(creditCard, transform.GetChild(2).position, randomWait);

        StartCoroutine(moveMoneyInPurse(randomWait, creditCard));
    }

    IEnumerator moveMoneyInPurse(float wait, GameObject money)
    {
        yield return new WaitForSeconds(wait);
        transform.GetChild(0).gameObject.SetActive(true);
        LeanTween.move(money, transform.GetChild(1).position, wait);

        yield return new WaitForSeconds(wait);
        LeanTween.rotate(money, Vector3.zero, 0.1f);

        // Anything carrying CreditCardClick is destroyed; every other object must carry
        // ReturnCurrencyClick and an Image.
        if (money.GetComponent<CreditCardClick>() != null)
        {
            Destroy(money);
        }
        else
        {
            // move to end of purse with opacity value is 0 and then after decalring not destroyed set opacity value to 1
            money.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            LeanTween.move(money.gameObject, money.GetComponent<ReturnCurrencyClick>().positionObject.transform.position, 0.1f).setOnComplete(() =>
            {
                LeanTween.scale(money, Vector3.one, wait);
                money.GetComponent<UnityEngine.UI.Image>().color = Color.white;
            });
        }
        // This runs right after the note's final tween is started, not when it ends.
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
