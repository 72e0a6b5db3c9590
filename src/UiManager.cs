/*
 * Holds the level's UI: it passes coin and customer count updates to Coins and CustomerUI, and
 * runs the target screen that opens each level and starts play when dismissed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
	[Header("Managers")]
	public GameBoutiqueManager gameManager;

	[Header("GameObjects")]
	public GameObject targetScreen;

	[Header("UI Stuff")]
	public Text levelTextNumber;
	public Text totalCustomerText;
	public Text targetCustomerText;
	public Text totalTimeText;
	public Coins coins;
	public CustomerUI customerUI;

	public void addCoins(int coinsForAdd)
	{
		Debug.Log("Adding");
		coins.addCoins(coinsForAdd);
	}

	public void setTotalCustomers(int customers)
    {
        customerUI.setTotalcustomers(customers);
    }

    public void timeEndOfLevel()
    {

    }

    public void updateUI()
    {

    }

    public void updateCustomerCounter()
    {
        customerUI.updateCustomer();
    }

    public void customerServedSendNextIfAvailable(int customerNumber)
    {
    }

    public void showTargetScreen()
	{
		// Shows level, customer total and target from the game manager, which has read them from
		// PlayerPrefs in its Start before calling this.
		levelTextNumber.text = gameManager.levelNumber.ToString();
		totalCustomerText.text = gameManager.totalCustomersOfLevel.ToString();
		targetCustomerText.text = gameManager.targetCustomers.ToString();
		SoundManager._instance.popDownSound(1);
        targetScreen.transform.parent.gameObject.SetActive(true);
        targetScreen.SetActive(true);
        LeanTween.scale(targetScreen, Vector3.one, 0.3f).setOnComplete(() =>
        {
            // Time stops only once the pop-in finishes, so the tween itself still runs.
            Time.timeScale = 0;
        });
	}

	public void clickOnPlayButton()
	{
		// Time resumes before the shrink tween, which would otherwise stay frozen and never start
		// the level; a pop-in still running is cancelled so it cannot pause the game again.
		Time.timeScale = 1;
		LeanTween.cancel(targetScreen);
		SoundManager._instance.buttonSound(1);
		SoundManager._instance.popUpSound(1);
        LeanTween.scale(targetScreen,new Vector3(0.3f,0.3f,0.3f),0.3f).setOnComplete(()=>
        {
            targetScreen.transform.parent.gameObject.SetActive(false);
            targetScreen.SetActive(false);
            // The screen is hidden first, then the first customer is sent.
            gameManager.startGame();
        });
	}
	
	public int totalCustomers()
	{
		return 0;
	}
}
