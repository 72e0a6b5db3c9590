/*
 * Drives the cashier counter through Play, which enters a level, runs scripted clicks and waits,
 * and exposes the current customer. Each test then checks the POS total text, the notes the
 * customer hands over, the change owed and the coin total in PlayerPrefs. The card tests first buy
 * the card machine with seeded coins through buyCardMachine, and the others start from a default
 * Play. assertCounterEmpty groups the checks for a counter that has been cleared after a customer
 * leaves.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CheckoutTests
{
	/// <summary>
	/// Sums priceOfItem over the current customer's order. Read before scanning, it is the amount
	/// the POS total and the stored coins should reach.
	/// </summary>
	static int orderTotal() => Play.customer().order.Sum(item => item.GetComponent<Item>().priceOfItem);

	/// <summary>
	/// A cleared counter shows "$0", holds no customer cash, has the currency tray's first child
	/// hidden and shows no receipt.
	/// </summary>
	static void assertCounterEmpty()
	{
		Assert.Equal("$0", SMPOSMachine.Instance.totalText.text);
		Assert.Empty(CurrencyManager._instance.cashGivenByCustomer);
		Assert.False(CurrencyManager._instance.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(SMPOSMachine.Instance.reciept.activeSelf);
	}

	/// <summary>A cashier level entered with the saved coins, and the card machine's OK tapped.</summary>
	static Play buyCardMachine(int seed, int coins)
	{
		// The Play is seeded with a coin total in PlayerPrefs. Buying with 150 coins leaves 50, so
		// the machine costs 100, and 40 coins cannot buy it.
		Play play = new Play(seed, (GameConstants.totalCoins, coins));
		play.enterLevel("Cashier Mode");
		play.run("click Unlock Card Machine", "wait 0.1", "click Unlock OK", "wait 1");
		// A time scale back at 1 shows that the unlock dialogue has closed and the game runs
		// again.
		Assert.Equal(1, Time.timeScale);
		return play;
	}

	[Fact]
	public void CashCustomerTakesExactChangeAndLeaves()
	{
		Play play = new Play();
		play.enterLevel("Cashier Mode");
		Customer first = Play.customer();
		int total = orderTotal();
		// Clicking the scanner scans only the first item, so the total shows that item's price
		// until play.scan finishes the order.
		play.run("click Scanner", "wait 0.6");
		Assert.Equal("$" + first.order[0].GetComponent<Item>().priceOfItem, SMPOSMachine.Instance.totalText.text);
		play.scan();
		Assert.Equal("$" + total, SMPOSMachine.Instance.totalText.text);
		double owed = CurrencyManager._instance.getReturnCash();
		// The change owed is the sum of the notes handed over minus the bill.
		Assert.Equal(CurrencyManager._instance.cashGivenByCustomer.Sum() - total, owed);
		// Tapping a note must leave the owed change unchanged.
		play.run("click Note 50", "wait 0.5");
		Assert.Equal(owed, CurrencyManager._instance.getReturnCash());
		play.payCash();
		// The stored coins equal the bill, which holds only when the default Play starts with no
		// coins.
		Assert.Equal(total, PlayerPrefs.GetInt(GameConstants.totalCoins));
		Assert.NotSame(first, Play.customer());
		Assert.Equal("$0", SMPOSMachine.Instance.totalText.text);
	}

	[Fact]
	public void CardCustomerPaysThroughTheBoughtMachine()
	{
		Play play = buyCardMachine(2, 150);
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.unlockCrediteCardMachine));
		Assert.Equal(50, PlayerPrefs.GetInt(GameConstants.totalCoins));
		bool paidByCard = false;
		// Whether a customer pays by card is read from creditCard after scanning. Up to three
		// customers are served until one pays by card, and each payment goes into the coin total
		// either way.
		for (int customer = 0; customer < 3 && !paidByCard; customer++)
		{
			// The expected coin total after this customer is the stored coins plus this order's
			// sum.
			int coins = PlayerPrefs.GetInt(GameConstants.totalCoins) + orderTotal();
			play.scan();
			paidByCard = CurrencyManager._instance.creditCard != null;
			if (paidByCard)
			{
				play.run("click Card(Clone)", "wait 0.5");
				Assert.Equal(SMPOSMachine.Instance.totalText.text, CreditCardMachine.Instance.display.text);
				play.run("click Card OK", "wait 3", "click Receipt", "wait 4");
			}
			else play.payCash();
			Assert.Equal(coins, PlayerPrefs.GetInt(GameConstants.totalCoins));
		}
		Assert.True(paidByCard);
	}

	[Fact]
	public void CardMachineWithTooFewCoinsStaysLocked()
	{
		buyCardMachine(1, 40);
		Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.unlockCrediteCardMachine));
		Assert.Equal(40, PlayerPrefs.GetInt(GameConstants.totalCoins));
	}

	[Fact]
	public void TimeOutAtTheCounterLeavesItEmptyForTheNext()
	{
		Play play = new Play();
		play.enterLevel("Cashier Mode");
		Customer first = Play.customer();
		play.scan();
		Assert.NotEmpty(CurrencyManager._instance.cashGivenByCustomer);
		// Waiting out the customer's time plus 1.5 s lets the customer leave with an empty basket,
		// and no sale is counted.
		play.run("wait " + first.time, "wait 1.5");
		Assert.NotSame(first, Play.customer());
		Assert.Equal(0, first.basket.childCount);
		assertCounterEmpty();
		Assert.Equal(0, Play.find<GameBoutiqueManager>().serveCustomers);
	}

	/// <summary>
	/// For example, a bill of 130 is covered by 100 and 50 (150 in all), which leaves 20 change.
	/// Only an exact bill, such as 50 or 250, shows the receipt at once.
	/// </summary>
	[Theory]
	[InlineData(7, new double[] { 10 }, 3)]
	[InlineData(50, new double[] { 50 }, 0)]
	[InlineData(130, new double[] { 100, 50 }, 20)]
	[InlineData(250, new double[] { 100, 100, 50 }, 0)]
	public void CustomerHandsSmallestCoveringNotesAndChangeIsTheRest(int bill, double[] notes, double change)
	{
		Play play = new Play();
		play.enterLevel("Cashier Mode");
		CurrencyManager._instance.startPayment(bill);
		Assert.Equal(notes, CurrencyManager._instance.cashGivenByCustomer);
		Assert.Equal(change, CurrencyManager._instance.getReturnCash());
		Assert.Equal(change == 0, SMPOSMachine.Instance.reciept.activeSelf);
	}

	/// <summary>
	/// With 30 earned, a cost of 10 lowers both the store (100 to 90) and the earned count (30 to
	/// 20). With only 5 earned, the store still drops to 90 but the earned count stays at 5.
	/// </summary>
	[Theory]
	[InlineData(100, 30, 10, 90, 20)]
	[InlineData(100, 5, 10, 90, 5)]
	public void SpendingCoinsAlwaysLowersTheStoredTotal(int stored, int earned, int cost, int storedAfter, int earnedAfter)
	{
		Play play = new Play(1, (GameConstants.totalCoins, stored));
		play.enterLevel("Cashier Mode");
		Coins._instance.earnCoins = earned;
		Coins._instance.SubtractCoins(cost);
		Assert.Equal(storedAfter, PlayerPrefs.GetInt(GameConstants.totalCoins));
		Assert.Equal(earnedAfter, Coins._instance.earnCoins);
	}
}
