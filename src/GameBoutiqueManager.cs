/*
 * Runs one shop level: it reads the chosen category, mode and level settings from PlayerPrefs and
 * fills the pool of orderable items for that category. It then sends customers one at a time
 * through CustomerManager, each with a random order drawn from the pool. Shelf clicks, item taps
 * and payment steps reach the current customer through customerCounter, while timeouts and served
 * customers advance that counter and, after the last customer, lead to star grading or the rating
 * dialogue. Mode 0 shows the category's shop area and brings up the cashier module only for
 * checkout; any other mode keeps the cashier module on throughout. Time.timeScale is set to 0
 * while the target screen or rating dialogue is open and back to 1 when they close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameBoutiqueManager : MonoBehaviour {

	[Header("Manager")]
	public CustomerManager customerManager;
	public UiManager uiManager;
	public CashCounter cashCounter;
    public GameComplete gameComplete;

    [Header("Game Objects")]
    public GameObject[] menSelectionArray,womenSelectionArray,babySelectionArray,kidsSelectionArray,activePartOfMode;
    public GameObject rateDialogue,textForTutorial;
    public UIBtnFunctions[] uiButtonsFunct;
    public GameObject cashierModule, priceTag;
    /// <summary>
    /// Assigned only when the typing tutorial starts; okButtonPressOFTutorial stops the typing
    /// through this handle.
    /// </summary>
    public Coroutine typingCoutine;

	[Header("Other Variables")]
	public int serveCustomers,totalCustomersOfLevel,customerCounter,  targetCustomers, levelNumber,numberForLoadOrder,itemsMaximumCanOrder,randomNumber,categoryNumber,earnedCoins;
    public int activeMode;
    public int timeOfCustomer;
    public bool isTyping;
    public string textToType;
    public Text tutorialText;
    public Animation adButton;

	[Header("Lists")]
	public List<GameObject> selectedModeItemsList = new List<GameObject>();
	public List<GameObject> selectedItemsList = new List<GameObject>();

	void OnDestroy()
	{
		// Start subscribes onItem_Clicked to this static Shelf event, so removing it here stops
		// shelf clicks reaching a destroyed manager.
		Shelf.onMachineClicked -= onItem_Clicked;
	}

    void Start ()
    {
		categoryNumber = PlayerPrefs.GetInt(GameConstants.categoryNumber,0);
        activeMode = PlayerPrefs.GetInt(GameConstants.modeNumber, 0);
        // Per-level values are keyed by a constant followed by category and mode, so category 2 in
        // mode 1 reads keys ending in "21".
        levelNumber = PlayerPrefs.GetInt(GameConstants.levelNumber+categoryNumber.ToString()+activeMode.ToString(),0);
        timeOfCustomer = PlayerPrefs.GetInt(GameConstants.selectedLevelTimeOfCustomer + categoryNumber.ToString() + activeMode.ToString(), 0);
		totalCustomersOfLevel = PlayerPrefs.GetInt(GameConstants.selectedLevelTotalCustomers+categoryNumber.ToString()+activeMode.ToString(),0);
		targetCustomers = PlayerPrefs.GetInt(GameConstants.selectedLevelTargetCustomers+categoryNumber.ToString()+activeMode.ToString(),0);

        // Mode 0 starts on the category's shop area; other modes open straight on the cashier
        // module.
        if(activeMode == 0)
        {
            activePartOfMode[categoryNumber].SetActive(true);
        }
        else
        {
            cashierModule.SetActive(true);
        }

        // The orderable pool is a copy of one category's item array: 0 baby, 1 kids, 2 women, 3
        // men. Any other value leaves it empty, and prePareOrder then builds empty orders.
        if (categoryNumber == 0)
        {
            
            for(int itemCount = 0 ; itemCount < babySelectionArray.Length ; itemCount++)
            {
                selectedModeItemsList.Add(babySelectionArray[itemCount]);
            }
        }
        else if (categoryNumber == 1)
        {
			for(int itemCount = 0 ; itemCount < kidsSelectionArray.Length ; itemCount++)
            {
                selectedModeItemsList.Add(kidsSelectionArray[itemCount]);
			}
        }
        else if (categoryNumber == 2)
        {
			for(int itemCount = 0 ; itemCount < womenSelectionArray.Length ; itemCount++)
            {
                selectedModeItemsList.Add(womenSelectionArray[itemCount]);
			}
        }
        else if (categoryNumber == 3)
        {
			for(int itemCount = 0 ; itemCount < menSelectionArray.Length ; itemCount++)
            {
                selectedModeItemsList.Add(menSelectionArray[itemCount]);
			}
        }
		SoundManager._instance.changeTrack(SoundManager._instance.GamePlay[Random.Range(0, SoundManager._instance.GamePlay.Length)]);
        // Shelf clicks are routed to onItem_Clicked from here on, and OnDestroy removes the
        // handler.
        Shelf.onMachineClicked += onItem_Clicked;
        uiManager.setTotalCustomers(totalCustomersOfLevel);
        customerManager.setTimeOfCustomer(timeOfCustomer);
        // The target screen pauses the game once it has popped in; its play button resumes time
        // and calls startGame, which sends the first customer.
        uiManager.showTargetScreen();

        // With everything unlocked, the credit card machine flag is set before the UnlockMachines
        // call below.
        if (PlayerPrefs.GetInt(GameConstants.isunlockAll, 0) == 1)
        {
            PlayerPrefs.SetInt(GameConstants.unlockCrediteCardMachine, 1);
        }

        // Items start unclickable; enableClickOfITems turns them back on for both the pool and the
        // current order.
        disbaleClickOfITems();
        UnlockMachines._instance.unlockCreditCardMachine();
    }

    public void unlock5thAchievement()
    {
        // The message is logged when all six level flags and the credit card machine flag are 1,
        // or, separately, when everything is unlocked.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "006", 0) == 1 &&
            PlayerPrefs.GetInt(GameConstants.levelNumber + "016", 0) == 1 &&
            PlayerPrefs.GetInt(GameConstants.levelNumber + "106", 0) == 1 &&
            PlayerPrefs.GetInt(GameConstants.levelNumber + "116", 0) == 1 &&
            PlayerPrefs.GetInt(GameConstants.levelNumber + "206", 0) == 1 &&
            PlayerPrefs.GetInt(GameConstants.levelNumber + "216", 0) == 1 &&
            PlayerPrefs.GetInt(GameConstants.unlockCrediteCardMachine, 0) == 1)
        {
            ConsoliGSSUtills.logScreen("Achievment 5 unlocked");
        }

        if (PlayerPrefs.GetInt(GameConstants.isunlockAll, 0) == 1)
        {
            ConsoliGSSUtills.logScreen("Achievment 5 unlocked");
        }
    }

    public void startGame()
    {
        sendCustomerToShop();

        // Besides the first customer, this starts the repeating ad button animation.
        StartCoroutine(playAnimationOfAdButton());
    }

    public void prePareOrder()
    {
        selectedItemsList.Clear();
        // The upper bound is exclusive, so a customer is offered 2 to 4 picks. A pick that lands
        // on an item not marked free is skipped, and picking stops once the pool is used up, so an
        // order can hold fewer items, even none.
        itemsMaximumCanOrder = Random.Range(2, 5);
        for (int itemNumber = 0; itemNumber < itemsMaximumCanOrder && selectedModeItemsList.Count > 0; itemNumber++)
        {
            // randomNumber is a number which is equal or lower than the selected level array counter which hold the items
            randomNumber = Random.Range(0, selectedModeItemsList.Count);
            if (selectedModeItemsList[randomNumber].GetComponent<Item>().isFree)
            {
                selectedItemsList.Add(selectedModeItemsList[randomNumber]);
                // Removing a chosen item from the pool stops it being ordered twice, and later
                // customers draw from what is left; within this class the pool is only filled in
                // Start.
                selectedModeItemsList.RemoveAt(randomNumber);
            }
        }
    }

    public void tapOnItem(GameObject itemClone)
	{
		// Taps go to whichever customer the counter currently points at.
		customerManager.tapOnItem(customerCounter, itemClone);
	}

    public void sendCustomerToShop()
    {
        prePareOrder();
        uiManager.updateCustomerCounter();
        if (activeMode == 0)
        {
            // The typing tutorial plays only on the first shopping run; the pref is set before
            // typing starts, so it is not shown again even if the level is left early.
            if(PlayerPrefs.GetInt("TutorialOfShopingRun",0) == 0)
            {
                PlayerPrefs.SetInt("TutorialOfShopingRun",1);
                typingCoutine = StartCoroutine(startTyping());
            }
            customerManager.sendCustomer(customerCounter,selectedItemsList);
        }
        else
        {
            customerManager.callCustomerToCounterMode1(customerCounter, selectedItemsList);
        }
    }

    public void enableCashierModule()
    {
        cashierModule.SetActive(true);
        if(activeMode == 0)
        {
            activePartOfMode[categoryNumber].SetActive(false);
        }
    }

    public void doOffCashierModule()
    {
        // Items held by the cash counter are dropped before the module is switched, and the POS
        // machine is reset only if the cashier module was showing.
        cashCounter.items.Clear();
        if (cashierModule.activeSelf)
        {
            SMPOSMachine.Instance.resetMachineOfCustomerServed();
        }
        
        if (activeMode == 0)
        {
            activePartOfMode[categoryNumber].SetActive(true);
            cashierModule.SetActive(false);
        }
        else
        {
            cashierModule.SetActive(true);
        }
    }

    public void paymentDoneOfCustomer()
    {
        customerManager.paymentDoneOfCustomer(customerCounter);
    }

    public void customerTimeOverManageThings()
    {
        // Cleans up a checkout that a timeout cut short, and does nothing unless the cashier
        // module is showing. Given cash is cleared, and the purse shrinks and moves to its second
        // position before it and the CurrencyManager's first child are hidden. Any credit card and
        // all currency notes are destroyed, and the credit card machine is reset.
        if (cashierModule.activeSelf)
        {
            CurrencyManager._instance.cashGivenByCustomer.Clear();
            CurrencyManager._instance.managerPayemnt();
            if (CurrencyManager._instance.purse.activeSelf)
            {
                LeanTween.scale(CurrencyManager._instance.purse, new Vector3(0.2f, 0.2f, 0.2f), 0.5f);
                LeanTween.move(CurrencyManager._instance.purse, CurrencyManager._instance.pursePositions[1].transform.position, 0.5f).setOnComplete(() =>
                {
                    CurrencyManager._instance.transform.GetChild(0).gameObject.SetActive(false);
                    CurrencyManager._instance.purse.SetActive(false);
                });
            }
            if (CurrencyManager._instance.transform.GetChild(0).gameObject.activeSelf)
            {
                LeanTween.scale(CurrencyManager._instance.transform.GetChild(0).gameObject, new Vector3(0.5f, 0.5f, 0.5f), 0.5f);
            }
            if (CurrencyManager._instance.creditCard != null)
            {
                Destroy(CurrencyManager._instance.creditCard);
            }
            CreditCardMachine.Instance.clearButtonOfCreditCard();
            CreditCardMachine.Instance.scalDownMachine();
            for (int currencyNotesCount = 0; currencyNotesCount < CurrencyManager._instance.currencyNotes.Length; currencyNotesCount++)
            {
                Destroy(CurrencyManager._instance.currencyNotes[currencyNotesCount]);
            }
            CurrencyManager._instance.cashierMachine.transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    public void addTagAndSendItemsToCashCounter(GameObject parentOfItems)
    {
        // Each child of parentOfItems gets a price tag parented to it, reading for example "$12"
        // for a price of 12. Scale is reset after parenting, and the tag is turned 180 degrees
        // about Y at once since the duration is 0. The whole group is then handed to the cash
        // counter.
        for(int i = 0; i < parentOfItems.transform.childCount;i ++)
        {
            GameObject tagClone = Instantiate(priceTag, parentOfItems.transform.GetChild(i).position, Quaternion.identity);
            tagClone.transform.GetChild(0).GetComponent<Text>().text = "$"+ parentOfItems.transform.GetChild(i).GetComponent<Item>().priceOfItem;
            tagClone.transform.SetParent(parentOfItems.transform.GetChild(i));
            tagClone.transform.localScale = Vector3.one;
            LeanTween.rotateLocal(tagClone, new Vector3(0, 180, 0), 0);
        }
        cashCounter.assignItemsToCashCounter(parentOfItems);
    }

    public void playerReachedOnDestinition(GameObject destinitionOfPlayer)
	{
		destinitionOfPlayer.GetComponent<Item> ().onReachedDestination ();
	}

	public void onItem_Clicked(GameObject instanceOfMachine, int destinitionIndex)
	{
		SoundManager._instance.pickItemsSound(1);
		// A shelf click plays the pick sound and walks the current customer towards the clicked
		// object and destination index.
		customerManager.moveCustomerTowards(customerCounter,instanceOfMachine,destinitionIndex);
	}

    public void customerTimeOutSendNext()
	{
        // A timeout advances to the next customer without adding to serveCustomers.
        commonThingsOnCustomerSend();
        StartCoroutine(commonThingsOnGameComplete(1));
    }

    public void customerSevedSendNextCustomer()
	{
		// Only served customers count towards the star grading.
		serveCustomers++;
		commonThingsOnCustomerSend();
        StartCoroutine(commonThingsOnGameComplete(1));
    }

    public void sendNextItemOnRollingBelt()
    {
        customerManager.changeStateToHappy(customerCounter);
        cashCounter.sendItemOnRollingBelt();
    }

    public void changeStateToNormal()
    {
        customerManager.changeStateToNormal(customerCounter);
    }

    public void commonThingsOnCustomerSend()
	{
		// The counter moves first, so after the last customer, for example the fifth of five, it
		// equals totalCustomersOfLevel and no further customer is sent; the coroutine started by
		// the caller then ends the level.
		customerCounter++;
		if(customerCounter < totalCustomersOfLevel)
		{
			uiManager.updateCustomerCounter();
			prePareOrder();
            if (activeMode == 0)
            {
                customerManager.sendCustomer(customerCounter, selectedItemsList);
            }
            else
            {
                customerManager.callCustomerToCounterMode1(customerCounter, selectedItemsList);
            }
        }
	}

    IEnumerator commonThingsOnGameComplete(int time)
    {
        // Waits the given seconds, then acts only if every customer has been dealt with; when
        // callRatingDialogue returns false, grading runs here directly.
        yield return new WaitForSeconds(time);
        if (totalCustomersOfLevel <= customerCounter)
        {
            Debug.Log("Yes");
            if(!gameComplete.callRatingDialogue())
            {
                commonThingsOnGameComplete();
            }
        }
    }

    public void commonThingsOnGameComplete()
    {
        int totalStars = 0;
        // Example with 5 customers and a target of 3: 2 served gives 0 stars, 3 gives 1, 4 gives 2
        // and 5 gives 3. Serving every customer always gives 3, even when that is the target.
        if (serveCustomers < targetCustomers)
        {
            totalStars = 0;
        }
        else if (serveCustomers == targetCustomers && serveCustomers != totalCustomersOfLevel)
        {
            totalStars = 1;
        }
        else if (serveCustomers >= targetCustomers && serveCustomers != totalCustomersOfLevel)
        {
            totalStars = 2;
        }
        else if (serveCustomers >= targetCustomers && serveCustomers == totalCustomersOfLevel)
        {
            totalStars = 3;
        }

        // A level passes on reaching the target, whatever the star count; below it the level
        // fails.
        if (serveCustomers >= targetCustomers)
        {
            gameComplete.levelCompleted(totalStars);
        }
        else
        {
            gameComplete.levelFailed();
        }
    }
    
    public void giveRewardAndUpdateUI(float reward)
    {
        Debug.Log("Request Send");
        // The float reward is cast to int, dropping the fraction: 12.9 adds 12 coins.
        uiManager.addCoins((int)reward);
    }

    public void unlockAchivement()
    {
        ConsoliGSSUtills.logScreen("Achievment 1 unlocked");
        ConsoliGSSUtills.logScreen("Achievment 2 unlocked");
        ConsoliGSSUtills.logScreen("Achievment 3 unlocked");
        ConsoliGSSUtills.logScreen("Achievment 4 unlocked");
    }

    public void callRateDialogue()
    {
        // The dialogue can appear until Like or Don't Like is pressed; Not Now leaves the pref at
        // 0, so it can appear again. Once the pref is set, the level is graded straight away.
        if (PlayerPrefs.GetInt("callRateDialogue",0) == 0)
        {
            rateDialogue.transform.parent.gameObject.SetActive(true);
            rateDialogue.SetActive(true);
            LeanTween.scale(rateDialogue, Vector3.one, 0.3f).setOnComplete(() =>
            {
                // Time stops only after the pop-in finishes.
                Time.timeScale = 0;
            });
        }
        else
        {
            commonThingsOnGameComplete();
        }
    }
    
    public void clickOnLikeButton()
    {
        PlayerPrefs.SetInt("callRateDialogue", 1);
        commonThingsOnRateDialogue("Like Button Pressed from Rate Dialogue");
        ConsoliGSSUtills.openRateApp();
    }

    public void clickOnDontLikeButton()
    {
        PlayerPrefs.SetInt("callRateDialogue", 1);
        commonThingsOnRateDialogue("Don't Like Button Pressed from Rate Dialogue");
        ConsoliGSSUtills.sendFeedbackEmail();
    }

    public void clickOnNotNow()
    {
        commonThingsOnRateDialogue("Not Now Button Pressed from Rate Dialogue");
    }

    public void commonThingsOnRateDialogue(string text)
    {
        // Time has to resume first, or the closing tween would never finish and the result would
        // never appear; a pop-in still running is cancelled so it cannot pause the game again.
        Time.timeScale = 1;
        LeanTween.cancel(rateDialogue);
        ConsoliGSSUtills.logScreen(text);
        SoundManager._instance.buttonSound(1);
        LeanTween.scale(rateDialogue, new Vector3(0.5f, 0.5f, 0.5f), 0.3f).setOnComplete(() =>
        {
            rateDialogue.SetActive(false);
            commonThingsOnGameComplete();
        });
    }

    IEnumerator startTyping()
    {
        // Reveals textToType one character every 0.1 seconds with a sound, so 20 characters take
        // about two seconds; isTyping stays true until the last character's wait is over.
        textForTutorial.SetActive(true);
        char[] textChangeInCharArray = textToType.ToCharArray();
        string text = string.Empty;
        isTyping = false;
        for (int character = 0; character < textChangeInCharArray.Length; character++)
        {
            SoundManager._instance.calculatorSound(0.6f);
            text += textChangeInCharArray[character];
            tutorialText.text = text;
            isTyping = true;
            yield return new WaitForSeconds(0.1f);
        }
        isTyping = false;
    }

    IEnumerator playAnimationOfAdButton()
    {
        // Integer Range excludes the upper bound, so the wait is 30 to 49 seconds; each run starts
        // the next, so the loop lasts as long as this object runs coroutines.
        int randTime = Random.Range(30, 50);
        yield return new WaitForSeconds(randTime);
        // Stopping first restarts the animation from the beginning if it is still playing.
        adButton.Stop();
        adButton.Play();
        StartCoroutine(playAnimationOfAdButton());
    }

    public void clickOnAdButton()
    {
        ConsoliGSSUtills.logScreen("Ad Button Clicked of Gameplay");
        ConsoliGSSUtills.showAd(1);
        SoundManager._instance.buttonSound(1f);
    }

    public void okButtonPressOFTutorial()
    {
        // Only a running typing pass is stopped, together with its sound; once the text has
        // finished, the button leaves things as they are.
        if(isTyping)
        {
            SoundManager._instance.soundSource.Stop();
            StopCoroutine(typingCoutine);
        }
    }

    public void enableClickOfITems()
    {
        for(int i = 0;i < selectedModeItemsList.Count;i++)
        {
            selectedModeItemsList[i].GetComponent<Item>().isClickable = true;
        }
        for (int i = 0; i < selectedItemsList.Count; i++)
        {
            selectedItemsList[i].GetComponent<Item>().isClickable = true;
        }

    }

    public void setAnimator(Animator playerAnimation)
    {
        // Only the first two UI buttons receive the current customer's Animator.
        uiButtonsFunct[0].updateAnimator(playerAnimation);
        uiButtonsFunct[1].updateAnimator(playerAnimation);
    }

    public void disbaleClickOfITems()
    {
        for (int i = 0; i < selectedModeItemsList.Count; i++)
        {
            selectedModeItemsList[i].GetComponent<Item>().isClickable = false;
        }
        for (int i = 0; i < selectedItemsList.Count; i++)
        {
            selectedItemsList[i].GetComponent<Item>().isClickable = false;
        }
    }
}
