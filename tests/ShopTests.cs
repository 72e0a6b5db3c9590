/*
 * Plays the shopping mode, in which the current customer lists wanted items, the player fetches
 * them into the basket, and checkout pays the order into the stored coins. Other tests let a
 * customer time out, tap an item from the mode's list, and spend coins on the time power-ups with
 * their dialogue flags preset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void ShoppingCustomerFetchesOrderAndIsServed()
	{
		Play play = new Play();
		play.enterLevel("Shopping Mode");
		Customer customer = Play.customer();
		int total = customer.order.Sum(item => item.GetComponent<Item>().priceOfItem);
		Assert.NotEmpty(customer.wanted);
		play.fetchOrder();
		// Fetching removes every entry from wanted, puts one basket child per order item and then
		// shows the scanner.
		Assert.Empty(customer.wanted);
		Assert.Equal(customer.order.Count, customer.basket.childCount);
		Assert.True(Play.named("Scanner").activeInHierarchy);
		play.checkout();
		// Checkout adds the order total to the stored coins, which start at zero here.
		Assert.Equal(total, PlayerPrefs.GetInt(GameConstants.totalCoins));
		Assert.Equal(1, Play.find<GameBoutiqueManager>().serveCustomers);
	}

	[Fact]
	public void WrongItemIsNotTaken()
	{
		Play play = new Play();
		play.enterLevel("Shopping Mode");
		Customer customer = Play.customer();
		Item other = Play.find<GameBoutiqueManager>().selectedModeItemsList[0].GetComponent<Item>();
		int wanted = customer.wanted.Count;
		play.run("click " + other.name, "wait 2");
		Assert.Equal(wanted, customer.wanted.Count);
		Assert.Equal(0, customer.basket.childCount);
	}

	[Fact]
	public void CustomerLeftAloneTimesOutAndNextComes()
	{
		Play play = new Play();
		play.enterLevel("Shopping Mode");
		Customer first = Play.customer();
		GameBoutiqueManager game = Play.find<GameBoutiqueManager>();
		// Trimming the item list to its first entry makes the next customer's wanted list exactly
		// one item long.
		game.selectedModeItemsList.RemoveRange(1, game.selectedModeItemsList.Count - 1);
		// Two seconds past the customer's time is long enough for the next customer to arrive,
		// with no sale counted.
		play.run("wait " + (first.time + 2));
		Assert.Equal(1, game.customerCounter);
		Assert.Equal(0, game.serveCustomers);
		Assert.NotSame(first, Play.customer());
		Assert.Single(Play.customer().wanted);
	}

	[Fact]
	public void PowerUpsRefillAndStopTheTimeForTheirCost()
	{
		Play play = new Play(1, (GameConstants.totalCoins, 100), (GameConstants.isRobotDialogueShown, 1), (GameConstants.isCandyDialogueShown, 1));
		play.enterLevel("Shopping Mode");
		Customer customer = Play.customer();
		play.run("wait 10", "click Refresh Time", "wait 0.5");
		Assert.Equal(customer.time, customer.timeLeft);
		// Refresh Time costs 10 coins and resets timeLeft to the full time.
		Assert.Equal(90, PlayerPrefs.GetInt(GameConstants.totalCoins));
		play.run("wait 1", "click Stop Time", "wait 0.5");
		float stopped = customer.timeLeft;
		Assert.True(stopped < customer.time);
		play.run("wait 1.5");
		Assert.Equal(stopped, customer.timeLeft);
		// Stop Time costs 15 coins (90 to 75) and freezes timeLeft for at least 1.5 s, after which
		// the timer runs down again.
		Assert.Equal(75, PlayerPrefs.GetInt(GameConstants.totalCoins));
		play.run("wait 2");
		Assert.True(customer.timeLeft < stopped);
	}

	[Fact]
	public void PowerUpWithTooFewCoinsTakesNothing()
	{
		Play play = new Play(1, (GameConstants.totalCoins, 5), (GameConstants.isRobotDialogueShown, 1));
		play.enterLevel("Shopping Mode");
		play.run("wait 5", "click Refresh Time", "wait 1");
		// With 5 coins nothing is charged, the robot stays hidden and the text of the dialogue's
		// first child says there are not enough coins.
		Assert.Equal(5, PlayerPrefs.GetInt(GameConstants.totalCoins));
		Assert.False(PowerUp._instance.robot.activeSelf);
		Assert.Contains("enough coins", PowerUp._instance.dialogue.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
	}
}
