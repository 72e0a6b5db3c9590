/*
 * Drives the main menu through Play: the settings menu and its dialogues, the back key's exit
 * dialogue, the leaderboard and achievement calls, and level selection with its lock rules.
 * Play.run returns the printed log, so audio, ad, store and games calls are checked as lines of
 * text. PlayerPrefs values seeded into a new Play stand for saved progress. setting builds the
 * click script that opens settings and taps one button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Each script opens the settings panel first and waits for it before clicking the named
	/// button.
	/// </summary>
	static string[] setting(string name) => new[] { "click Settings", "wait 0.5", "click " + name, "wait 0.5" };

	static bool shown(string name) => Engine.objects().Any(o => o.name == name && o.activeInHierarchy);

	[Fact]
	public void SettingsSwitchMusicAndSoundAndAreSaved()
	{
		Play play = new Play();
		// The first Music tap stops the menu music, and the second starts it again.
		Assert.Contains("audio: stop Menu Music", play.run(setting("Music")));
		Assert.False(SoundManager._instance.musicSource.isPlaying);
		Assert.Contains("audio: play Menu Music", play.run(setting("Music")));
		Assert.True(SoundManager._instance.musicSource.isPlaying);
		// A third tap leaves the music off, and turning sound off silences the About button's
		// click.
		play.run(setting("Music"));
		play.run(setting("Sound"));
		Assert.DoesNotContain("Button Sound", play.run(setting("About")));
		// A new Play is seeded with the saved flags, which default to 1 when unset, to check that
		// both switches persist. It expects the off sprites, no music and no audio lines in a
		// later scene.
		play = new Play(1, (GameConstants.musicStatus, PlayerPrefs.GetInt(GameConstants.musicStatus, 1)), (GameConstants.soundStatus, PlayerPrefs.GetInt(GameConstants.soundStatus, 1)));
		MainMenu menu = Play.find<MainMenu>();
		Assert.Equal(("Music Off", "Sound Off"), (menu.music.sprite.name, menu.sound.sprite.name));
		Assert.False(SoundManager._instance.musicSource.isPlaying);
		Assert.DoesNotContain("audio:", play.run("click Play", "wait 1", "click Shopping Mode"));
	}

	[Theory]
	[InlineData("About")]
	[InlineData("Shop")]
	public void DialogueOpensAndCloses(string name)
	{
		Play play = new Play();
		play.run(setting(name));
		GameObject dialogue = Play.named(name + " Dialogue");
		Assert.True(dialogue.activeInHierarchy);
		// An open dialogue sits at the position of the "Dialogue Shown" marker object.
		Assert.Equal(Play.named("Dialogue Shown").transform.position, dialogue.transform.position);
		Assert.Contains("ad: banner shown", play.run("click Close " + name, "wait 0.5"));
		Assert.False(dialogue.activeInHierarchy);
	}

	[Fact]
	public void BackKeyAsksBeforeQuitting()
	{
		Play play = new Play();
		string printed = play.run("key escape", "wait 0.5");
		// Exactly one line of the back key's output is the interstitial call.
		Assert.Single(printed.Split('\n'), line => line.Trim() == "ad: interstitial 0");
		Assert.True(shown("Exit Dialogue"));
		play.run("click Play On", "wait 0.5");
		Assert.False(shown("Exit Dialogue"));
		// Play On only closes the dialogue; Quit is what sets quitRequested.
		Assert.False(Engine.quitRequested);
		play.run("key escape", "wait 0.5", "click Quit");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void LeaderboardAndAchievementsShow()
	{
		string printed = new Play().run("click Settings", "wait 0.5", "click Leaderboard", "click Achievements");
		Assert.Contains("games: leaderboard " + GameConstants.leaderBoardId, printed);
		Assert.Contains("games: achievements", printed);
	}

	[Fact]
	public void LevelOneLoadsWithItsSettings()
	{
		Play play = new Play();
		// Level 2 is locked on a fresh Play, and the tap on it is logged as refused.
		Assert.Contains("Level 2 can't be tapped", play.run("click Play", "wait 1", "click Cashier Mode", "click Baby", "wait 1", "click Level 2"));
		// The Level component is read before the scene changes, because its settings are compared
		// afterwards.
		Level level = Engine.objects().First(o => o.name == "Level 1" && o.activeInHierarchy).GetComponent<Level>();
		play.run("click Level 1", "wait 8");
		// No LevelManager remains once the level scene has loaded.
		Assert.DoesNotContain(Engine.objects(), o => o.GetComponent<LevelManager>() != null);
		(int, int, int, int) settings = (1, level.timeOfCustomer, level.totalCustomers, level.targetCustomers);
		// Level selection saves the level number and the Level component's time, total and target
		// under keys ending in "01", and GameBoutiqueManager reads back the same values.
		Assert.Equal(settings, (PlayerPrefs.GetInt("LevelNumber01"), PlayerPrefs.GetInt("SelectedLevelTimeOfCustomer01"), PlayerPrefs.GetInt("SelectedLevelTotalCustomers01"), PlayerPrefs.GetInt("SelectedLevelTargetCustomers01")));
		GameBoutiqueManager game = Play.find<GameBoutiqueManager>();
		Assert.Equal(settings, (game.levelNumber, game.timeOfCustomer, game.totalCustomersOfLevel, game.targetCustomers));
		// Cashier Mode with Baby leaves category number 0 and active mode 1.
		Assert.Equal((0, 1), (game.categoryNumber, game.activeMode));
	}

	/// <summary>The prefs GameComplete.clickOnNext leaves open the level selection on exactly the next level.</summary>
	[Theory]
	[InlineData(0, 0, 3)]
	[InlineData(1, 0, 9)]
	[InlineData(0, 3, 5)]
	public void NextKeyOpensThatLevel(int mode, int category, int number)
	{
		// The key suffix is the category, then the mode, then the level. For example, category 3
		// in mode 0 on level 5 gives "30" and the key levelNumber + "305".
		string digits = category.ToString() + mode;
		Play play = new Play(1, (GameConstants.levelNumber + digits + number, 1), (GameConstants.categoryNumber, category), (GameConstants.modeNumber, mode), (GameConstants.scrolValueConstant, number), (GameConstants.shouldLevelScreenActive, 1));
		// Only this level is seeded as unlocked, so the neighbours on either side must be refused.
		string printed = play.run("wait 1", "click Level " + (number - 1), "click Level " + (number + 1), "click Level " + number);
		Assert.Contains("Level " + (number - 1) + " can't be tapped", printed);
		Assert.Contains("Level " + (number + 1) + " can't be tapped", printed);
		// Tapping the level stores its number under the key for its category and mode.
		Assert.Equal(number, PlayerPrefs.GetInt(GameConstants.levelNumber + digits));
		Assert.True(Play.find<LevelManager>().isPressed);
	}

	/// <summary>A category opens on level 6 of the category before it, in the same mode.</summary>
	[Theory]
	[InlineData("006", "Shopping Mode", "Kids", true)]
	[InlineData("216", "Cashier Mode", "Men", true)]
	[InlineData("006", "Cashier Mode", "Kids", false)]
	[InlineData("006", "Shopping Mode", "Women", false)]
	public void LevelSixKeyOpensNextCategory(string digits, string mode, string category, bool opens)
	{
		// "006" is level 6 of category 0 in mode 0, and it opens Kids in Shopping Mode but not in
		// Cashier Mode, and it does not open Women. "216" is level 6 of category 2 in mode 1, and
		// it opens Men in Cashier Mode.
		Play play = new Play(1, (GameConstants.levelNumber + digits, 1));
		play.run("click Play", "wait 1", "click " + mode, "click " + category);
		Assert.Equal(opens, shown(category + (mode == "Shopping Mode" ? " Shop Levels" : " Counter Levels")));
	}

	[Fact]
	public void UnlockAllOpensEveryCategory()
	{
		// The unlock-all flag opens all three categories in both modes.
		Play play = new Play(1, (GameConstants.isunlockAll, 1));
		play.run("click Play", "wait 1");
		foreach (string mode in new[] { "Shopping", "Cashier" })
		{
			foreach (string category in new[] { "Kids", "Women", "Men" })
			{
				play.run("click " + mode + " Mode", "click " + category);
				Assert.True(shown(category + (mode == "Shopping" ? " Shop Levels" : " Counter Levels")));
			}
		}
	}
}
