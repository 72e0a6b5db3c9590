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
		Assert.Empty(customer.wanted);
		Assert.Equal(customer.order.Count, customer.basket.childCount);
		play.checkout();
		Assert.Equal(total, PlayerPrefs.GetInt(GameConstants.totalCoins));
		Assert.Equal(1, Play.find<GameBoutiqueManager>().serveCustomers);
	}
}
