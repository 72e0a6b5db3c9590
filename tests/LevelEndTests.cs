/*
 * Plays cashier level 1 to its end and checks what GameComplete and GameBoutiqueManager show and
 * save. The checks cover the complete or fail panel, the star images, the star key in PlayerPrefs,
 * and the Replay, Next, Home, Skip Level, Watch Video and rate dialogue paths. Panels are found by
 * name among the active objects through shown. StarRuleOfServedTargetTotal skips play and calls
 * commonThingsOnGameComplete with set counts to pin down the star rule.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEndTests
{
	const string cashier = "Cashier Mode";
	/// <summary>
	/// This is the star key of level 1. Its suffix follows the category, mode and level digits
	/// built in MenuTests: category 0, cashier mode 1, level 1.
	/// </summary>
	static readonly string stars = GameConstants.levelStar + "011";

	/// <summary>
	/// True only when an object with this exact name is active in the hierarchy, so a hidden panel
	/// counts as not shown.
	/// </summary>
	static bool shown(string name) => Engine.objects().Any(o => o.name == name && o.activeInHierarchy);

	static int starsShown() => Play.find<GameComplete>().starImages.Count(s => s.enabled);

	/// <summary>Serves each of level 1's three customers in turn, then lets the result show.</summary>
	static void serveAll(Play play)
	{
		// Each checkout serves one customer, so three calls serve the whole level.
		for (int i = 0; i < 3; i++) play.checkout();
		play.run("wait 4");
	}

	[Fact]
	public void CompletedLevelShowsStarsReplayReloadsNextUnlocksLevel2()
	{
		Play play = new Play();
		play.enterLevel(cashier);
		serveAll(play);
		Assert.True(shown("Level Complete"));
		Assert.Equal(3, starsShown());
		Assert.Equal(3, PlayerPrefs.GetInt(stars));
		// Replay reopens the target screen with the served count reset to 0.
		play.run("click Replay", "wait 0.1");
		Assert.True(shown("Target Screen"));
		Assert.Equal(0, Play.find<GameBoutiqueManager>().serveCustomers);
		play.run("click Play", "wait 1.5");
		Assert.False(shown("Target Screen"));
		serveAll(play);
		play.run("click Next", "wait 1");
		Assert.True(shown("Baby Counter Levels"));
		// Finishing level 1 twice and tapping Next stores 1 under level 2's key and enables its
		// button in the level list.
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + "012"));
		Assert.True(Engine.objects().Single(o => o.name == "Level 2" && o.activeInHierarchy).GetComponent<Button>().enabled);
	}

	[Fact]
	public void TimedOutLevelFailsAndHomeGoesToMenu()
	{
		Play play = new Play();
		play.enterLevel(cashier);
		play.run("wait 188");
		Assert.True(shown("Level Fail"));
		Assert.False(shown("Level Complete"));
		Assert.Equal("0/3", Play.find<GameComplete>().customersText[1].text);
		// The -1 default tells an unwritten key apart from a stored 0, so this proves that a
		// failed level saves 0 stars.
		Assert.Equal(0, PlayerPrefs.GetInt(stars, -1));
		// Skip Level stays hidden after the first failure and only shows once the level fails
		// again.
		Assert.False(shown("Skip Level"));
		play.run("click Replay", "wait 1", "click Play", "wait 187");
		Assert.True(shown("Skip Level"));
		Assert.Contains("ad: rewarded video watched", play.run("click Skip Level", "wait 1"));
		play.run("click Home", "wait 1");
		Assert.True(shown("Main Menu"));
		Assert.False(shown("Level Selection"));
	}

	/// <summary>
	/// For example, 3 served of a target of 3 with 5 customers gives 1 star, 4 served gives 2 and
	/// all 5 give 3. Serving fewer than the target gives 0 stars and the fail panel. When the
	/// target equals the total, meeting it gives 3 stars.
	/// </summary>
	[Theory]
	[InlineData(2, 3, 5, 0)]
	[InlineData(3, 3, 5, 1)]
	[InlineData(4, 3, 5, 2)]
	[InlineData(5, 3, 5, 3)]
	[InlineData(3, 3, 3, 3)]
	[InlineData(0, 1, 1, 0)]
	[InlineData(1, 1, 1, 3)]
	public void StarRuleOfServedTargetTotal(int served, int target, int total, int expected)
	{
		Play play = new Play();
		play.enterLevel(cashier);
		GameBoutiqueManager game = Play.find<GameBoutiqueManager>();
		game.serveCustomers = served;
		game.targetCustomers = target;
		game.totalCustomersOfLevel = total;
		game.commonThingsOnGameComplete();
		play.run("wait 1");
		Assert.Equal(expected, PlayerPrefs.GetInt(stars, -1));
		Assert.Equal(expected > 0, shown("Level Complete"));
		Assert.Equal(expected == 0, shown("Level Fail"));
		Assert.Equal(expected, starsShown());
	}

	[Fact]
	public void PauseStopsTimeAndResumeContinues()
	{
		Play play = new Play();
		play.enterLevel(cashier);
		Customer customer = Play.customer();
		play.run("click Pause", "wait 1");
		// timeLeft is sampled after the pause has settled, so the five paused seconds must not
		// change it.
		float left = customer.timeLeft;
		play.run("wait 5");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(left, customer.timeLeft);
		play.run("click Resume", "wait 2");
		Assert.Equal(1, Time.timeScale);
		Assert.False(shown("Pause Dialogue"));
		// After two resumed seconds, about 2 s have been taken off, within 0.1 s either way.
		Assert.InRange(customer.timeLeft, left - 2.1f, left - 1.9f);
	}

	[Fact]
	public void RateDialogueAtThirdLevelEndOnlyUntilLiked()
	{
		// The dialogue counter is seeded with 2, so the next level end shows the rate dialogue in
		// front of the fail panel.
		Play play = new Play(1, (GameConstants.dialogueCounter, 2));
		play.enterLevel(cashier);
		play.run("wait 185");
		Assert.True(shown("Rate Dialogue"));
		Assert.False(shown("Level Fail"));
		Assert.Contains("store: rate page opened", play.run("click Like", "wait 1"));
		Assert.False(shown("Rate Dialogue"));
		Assert.True(shown("Level Fail"));
		// Two more level ends after Like leave the counter at 1 and show no rate dialogue.
		for (int i = 0; i < 2; i++) play.run("click Replay", "wait 1", "click Play", "wait 187");
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.dialogueCounter));
		Assert.False(shown("Rate Dialogue"));
		Assert.True(shown("Level Fail"));
	}

	[Fact]
	public void RewardedVideoOnCompleteAdds20Coins()
	{
		Play play = new Play();
		play.enterLevel(cashier);
		serveAll(play);
		int coins = PlayerPrefs.GetInt(GameConstants.totalCoins);
		play.run("click Watch Video", "wait 1");
		Assert.Equal(coins + 20, PlayerPrefs.GetInt(GameConstants.totalCoins));
		Assert.Equal((coins + 20).ToString(), Play.find<GameComplete>().totalCoinsText[0].text);
		// Called directly, the skip-level reward method also adds 20 coins to the stored total.
		Play.find<GameComplete>().calickOnSkipLevelWatchVedio();
		Assert.Equal(coins + 40, PlayerPrefs.GetInt(GameConstants.totalCoins));
	}
}
