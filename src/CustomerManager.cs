/*
 * Shuffles the Customer objects listed in customerList into the customers array when the scene
 * starts, then acts as the go-between for GameBoutiqueManager and those customers. Calls from the
 * game manager carry its running customer counter. Each per-customer method folds that counter
 * into an array slot before passing the order, item tap, movement, payment or expression change to
 * that Customer. Calls in the other direction, such as arrival at an item, timeout, serving and
 * rewards, are forwarded unchanged to gameManager. The per-customer methods index customers, so
 * Start must have built the array before any of them run.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomerManager : MonoBehaviour {

	[Header("Manager")]
	public GameBoutiqueManager gameManager;
	public Customer[] customers;
	/// <summary>
	/// Pool the shuffle draws from; Start empties it, leaving the chosen order only in customers.
	/// </summary>
	public List<Customer> customerList = new List<Customer>();
		
	void Start()
	{
		int randomNumberOfElement= 0 ;
		// The array gets one slot per pooled customer, and each pass moves a random remaining
		// entry into the next slot, so customers ends as a random ordering of the whole list.
		// Example with A, B, C: draws of 1, 0, 0 give B, A, C.
		customers = new Customer[customerList.Count];
		for(int callCustomer = 0 ; callCustomer < customers.Length ; callCustomer++ )
		{
			if(customerList.Count > 0)
			{
				randomNumberOfElement =  Random.Range(0,customerList.Count);
				customers[callCustomer] = customerList[randomNumberOfElement];
				customerList.RemoveAt(randomNumberOfElement);
			}
		}
	}

	public void setTimeOfCustomer(int timeOfCustomer)
	{
		// Gives every customer the same time value; the game manager passes the level's stored
		// time here during its own Start.
		for ( int customerIndex = 0 ; customerIndex < customers.Length ; customerIndex++ )
		{
			customers[customerIndex].time = timeOfCustomer;
		}
	}

	public void sendCustomer(int customerNumber,List<GameObject> selectedItemList)
	{
        // Counters 0 to 3 stay as they are, 4 to 7 lose 4 and 8 to 11 lose 8, so the counter
        // reuses slots 0 to 3; for example counter 9 selects slot 1. The same mapping is repeated
        // in every per-customer method below.
        if (customerNumber > 3)
        {
            if (customerNumber > 7)
            {
                customerNumber = customerNumber - 8;
            }
            else
            {
                customerNumber = customerNumber - 4;
            }
        }
        Debug.Log(customerNumber);
        customers[customerNumber].customerCallToShop(selectedItemList);
        // The sent customer's Animator goes to the game manager, which hands it to the UI buttons.
        gameManager.setAnimator(customers[customerNumber].playerAnimation);
    }

	public void callCustomerToCounterMode1(int customerNumber,List<GameObject> selectedItemList)
	{
        if (customerNumber > 3)
        {
            if (customerNumber > 7)
            {
                customerNumber = customerNumber - 8;
            }
            else
            {
                customerNumber = customerNumber - 4;
            }
        }
        Debug.Log(customerNumber);
        customers[customerNumber].customerCallToCounter(selectedItemList);
    }

	public void playerReachedOnDestinition(GameObject destinitionObject)
	{
		gameManager.playerReachedOnDestinition(destinitionObject);
	}

	public void moveCustomerTowards(int customerNumber , GameObject instanceOfMachine,int destinitionIndex)
	{
        if (customerNumber > 3)
        {
            if (customerNumber > 7)
            {
                customerNumber = customerNumber - 8;
            }
            else
            {
                customerNumber = customerNumber - 4;
            }
        }
        customers[customerNumber].moveTowards(instanceOfMachine,destinitionIndex);
	}

	public void customerTimeOutSendNext()
	{
		gameManager.customerTimeOutSendNext();
	}

	public void customerSevedSendNextCustomer()
	{
		gameManager.customerSevedSendNextCustomer();
	}

	public void tapOnItem(int customerNumber, GameObject itemClone)
	{
        if (customerNumber > 3)
        {
            if (customerNumber > 7)
            {
                customerNumber = customerNumber - 8;
            }
            else
            {
                customerNumber = customerNumber - 4;
            }
        }
        customers[customerNumber].tapOnItem(itemClone);
    }

    public void enableCashierModule()
    {
		gameManager.enableCashierModule();
    }

    public void doOffCashierModule()
    {
		gameManager.doOffCashierModule();
    }

    public void sendItemsForAddTag(GameObject parentOfCashierPosition)
    {
		gameManager.addTagAndSendItemsToCashCounter(parentOfCashierPosition);
    }

    public void paymentDoneOfCustomer(int customerNumber)
    {
        if (customerNumber > 3)
        {
            if (customerNumber > 7)
            {
                customerNumber = customerNumber - 8;
            }
            else
            {
                customerNumber = customerNumber - 4;
            }
        }
        customers[customerNumber].paymentDone();
    }

    public void customerTimeOverManageThings()
    {
        gameManager.customerTimeOverManageThings();
    }

    public void changeStateToHappy(int customerNumber)
    {
        if (customerNumber > 3)
        {
            if (customerNumber > 7)
            {
                customerNumber = customerNumber - 8;
            }
            else
            {
                customerNumber = customerNumber - 4;
            }
        }
        customers[customerNumber].changeExpressionStateToHappy();
    }

    public void changeStateToNormal(int customerNumber)
    {
        if (customerNumber > 3)
        {
            if (customerNumber > 7)
            {
                customerNumber = customerNumber - 8;
            }
            else
            {
                customerNumber = customerNumber - 4;
            }
        }
        customers[customerNumber].changeExpressionStateToNormal();
    }

    public void giveRewardAndUpdateUI(float reward)
    {
        gameManager.giveRewardAndUpdateUI(reward);
    }
}
