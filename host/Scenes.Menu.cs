/*
 * Builds scene 0 and the sound manager that both scenes create. buildMenu puts the main menu, its
 * cloud and fountain, three hidden dialogues and the settings fan on a new canvas. It then builds
 * the level selection: a mode panel, a theme dialogue with one set of category buttons per mode,
 * and forty level buttons per mode stored flat in LevelManager.level. Category buttons after the
 * first start locked and are registered with UnlockingItemManager together with the key it
 * watches. The helper level makes one locked level button and derives its customer count, target
 * and time from the level number.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Scene 0, the main menu: settings and dialogues, the level selection with each mode's category
/// panels of ten levels, the loading screen, and the SoundManager that both scenes make.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// These names are shared with the level scene, where index 0 to 3 is the same category number.
	/// </summary>
	static readonly string[] categoryNames = { "Baby", "Kids", "Women", "Men" };

	public static SoundManager soundManager()
	{
		SoundManager sounds = node<SoundManager>("SoundManager");
		sounds.musicSource = node<AudioSource>("Music Source", sounds.gameObject);
		sounds.soundSource = node<AudioSource>("Sound Source", sounds.gameObject);
		// Each music slot is a one-clip array, while the effects are single clips.
		sounds.MaimMenu = new[] { clip("Menu Music") };
		sounds.LevelSelection = new[] { clip("Level Selection Music") };
		sounds.GamePlay = new[] { clip("Gameplay Music") };
		sounds.button = clip("Button Sound"); sounds.popDown = clip("Pop Down Sound"); sounds.popUp = clip("Pop Up Sound");
		sounds.itemUnlock = clip("Item Unlock Sound"); sounds.coinsAdd = clip("Coins Add Sound");
		sounds.coinsDeduct = clip("Coins Deduct Sound"); sounds.coinsCounting = clip("Coins Counting Sound");
		sounds.levelComplete = clip("Level Complete Sound"); sounds.levelFail = clip("Level Fail Sound");
		sounds.pickItems = clip("Pick Items Sound"); sounds.calculator = clip("Calculator Sound");
		sounds.timeRefresh = clip("Time Refresh Sound"); sounds.timeStop = clip("Time Stop Sound");
		sounds.currencyNote = clip("Currency Note Sound");
		return sounds;
	}

	static void buildMenu()
	{
		soundManager();
		GameObject canvas = node("Canvas");
		GameObject menuObject = node("Main Menu", canvas);
		MainMenu menu = menuObject.AddComponent<MainMenu>();
		button("Play", menuObject, menu.clickOnPlayButton);
		menu.fountainParticles = node<ParticleSystem>("Fountain", menuObject).gameObject;
		AnimationScript cloud = image("Cloud", menuObject, "Cloud").gameObject.AddComponent<AnimationScript>();
		cloud.positions = new[] { spot("Cloud Start", menuObject, -600, 300).transform, spot("Cloud End", menuObject, 600, 300).transform };
		cloud.timeToReachPosition = 10;

		// The about, shop and exit dialogues each wait below the screen under a panel that is toggled.
		menu.dialoguePositions = new[] { spot("Dialogue Shown", canvas, 0, 0), spot("Dialogue Hidden", canvas, 0, -1200) };
		GameObject[] dialogues = new GameObject[3];
		string[] dialogueNames = { "About", "Shop", "Exit" };
		for (int i = 0; i < 3; i++)
		{
			// Each dialogue starts at y -1200, the same place as Dialogue Hidden, inside an
			// inactive panel.
			dialogues[i] = spot(dialogueNames[i] + " Dialogue", node(dialogueNames[i] + " Panel", canvas, false), 0, -1200);
			dialogues[i].AddComponent<Image>().sprite = sprite(dialogueNames[i] + " Dialogue");
		}
		// These indexes follow dialogueNames, so about, shop and exit must stay in that order.
		GameObject about = dialogues[0], shop = dialogues[1], exit = dialogues[2];
		menu.shopDialogue = shop;
		menu.exitDialogue = exit;
		text("About Text", about, "Serve the shoppers, scan their items and give the right change.");
		button("Facebook", about, () => menu.clickOnLinkButtons("https://www.facebook.com/DEVELOPER_PAGE"));
		button("Privacy Policy", about, () => menu.clickOnLinkButtons("https://example.com/PRIVACY_POLICY"));
		button("Close About", about, () => menu.clickOnCrossOfDialogues(about));
		text("Shop Text", shop, "Coin packs, Remove Ads and Unlock All");
		button("Close Shop", shop, () => menu.clickOnCrossOfDialogues(shop));
		text("Exit Text", exit, "Do you want to quit?");
		button("Play On", exit, menu.clickOnPlayOn);
		button("Quit", exit, menu.clickOnQuitButton);

		// Child 0 is the settings toggle; the rest fan out to buttonsPosition.
		string[] settingNames = { "Settings", "Sound", "Music", "About", "Shop", "More Apps", "Leaderboard", "Achievements" };
		// Entry i of settingClicks belongs to entry i of settingNames, so a new setting must be
		// added to both at the same index.
		UnityAction[] settingClicks = { menu.clickOnSettingsButton, menu.clickOnToggleSound, menu.clickOnToggleMusic,
			() => menu.clickOnAboutUsOrShop(about), () => menu.clickOnAboutUsOrShop(shop), menu.clickOnMoreApp,
			menu.clickOnLeaderBoardButton, menu.clickOnAchievementButton };
		menu.settingsButtons = spot("Settings Buttons", menuObject, -300, 500);
		menu.buttonsPosition = new GameObject[settingNames.Length];
		for (int i = 0; i < settingNames.Length; i++)
		{
			// The last argument is true only for child 0, the settings toggle. Spots stack
			// downward from y 500 in steps of 100, so Achievements waits at y -200.
			button(settingNames[i], menu.settingsButtons, settingClicks[i], i == 0);
			menu.buttonsPosition[i] = spot(settingNames[i] + " Spot", menuObject, -300, 500 - 100 * i);
		}
		// Children 1 and 2 are the Sound and Music buttons made in the loop, so reordering
		// settingNames changes which images get the toggle sprites.
		menu.sound = menu.settingsButtons.transform.GetChild(1).GetComponent<Image>();
		menu.music = menu.settingsButtons.transform.GetChild(2).GetComponent<Image>();
		menu.soundImages = sprites("Sound On", "Sound Off");
		menu.musicImages = sprites("Music On", "Music Off");

		// Level selection: child 0 is the mode panel, then the theme dialogue and the level list.
		GameObject selection = node("Level Selection", canvas, false);
		LevelManager levels = selection.AddComponent<LevelManager>();
		menu.levelSelection = selection;
		levels.mainMenu = menu;
		levels.mainMenuScene = menuObject;
		GameObject modes = node("Mode Panel", selection);
		button("Shopping Mode", modes, () => levels.modeSelectionClicked(0));
		button("Cashier Mode", modes, () => levels.modeSelectionClicked(1));
		button("Home", modes, levels.clickOnHomeButton);
		levels.themeDialogue = node("Theme Dialogue", selection, false);
		button("Close Themes", levels.themeDialogue, levels.clickOnBackButtonFromThemeSelection);
		levels.levelSelection = node("Level List", selection, false);
		button("Back", levels.levelSelection, levels.clickOnBackButton);
		Scrollbar bar = node<Scrollbar>("Level Scrollbar", levels.levelSelection);
		bar.gameObject.AddComponent<ScrollerAnimation>().bar = bar;
		// One array serves both the menu and the level manager, so a change made through either is
		// seen by the other.
		menu.modeScreens = levels.themeSelection = new GameObject[2];
		levels.selectionButtonsforShoping = new GameObject[4];
		levels.selectionButtonForDirect = new GameObject[4];
		// The 80 slots are 2 modes times 4 categories times 10 levels; the index used below maps
		// into them.
		levels.level = new Level[80];

		// Categories 1 to 3 of each mode open once level 6 of the category before them is unlocked.
		UnlockingItemManager unlocker = node<UnlockingItemManager>("Unlocking Items", canvas);
		menu.unlockManager = unlocker;
		unlocker.levelManager = levels;
		unlocker.lockedButtons = new GameObject[6];
		unlocker.levelDigits = new string[6];
		for (int mode = 0; mode < 2; mode++)
		{
			GameObject theme = levels.themeSelection[mode] = node(mode == 0 ? "Shopping Themes" : "Cashier Themes", levels.themeDialogue);
			GameObject[] panels = mode == 0 ? levels.selectionButtonsforShoping : levels.selectionButtonForDirect;
			Action<int> choose = mode == 0 ? levels.categoryWithShopingSelection : levels.categoryDirectSelection;
			for (int category = 0; category < 4; category++)
			{
				// Each iteration takes its own copy, because the lambda would otherwise capture
				// the shared loop variable and every button would pass 4.
				int c = category;
				Button pick = button(categoryNames[c], theme, () => choose(c));
				text(categoryNames[c] + " Label", pick.gameObject, categoryNames[c]);
				if (c > 0)
				{
					image(categoryNames[c] + " Lock", pick.gameObject, "Lock");
					// Locked buttons start disabled and half transparent.
					pick.enabled = false;
					pick.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
					// Mode 0 uses slots 0 to 2 and mode 1 uses slots 3 to 5. The key joins the
					// previous category, the mode and 6, so cashier mode's Women button (c 2)
					// waits for "116".
					unlocker.lockedButtons[mode * 3 + c - 1] = pick.gameObject;
					unlocker.levelDigits[mode * 3 + c - 1] = (c - 1).ToString() + mode + "6";
				}
				panels[c] = node(categoryNames[c] + (mode == 0 ? " Shop Levels" : " Counter Levels"), levels.levelSelection, false);
				panels[c].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
				for (int number = 1; number <= 10; number++)
				{
					// The flat index is mode * 40 + category * 10 + number - 1, so cashier mode,
					// Women, level 3 is 40 + 20 + 2 = 62.
					levels.level[mode * 40 + c * 10 + number - 1] = level(panels[c], levels, c, mode, number);
				}
			}
		}

		levels.loadingScreen = node("Loading Screen", canvas, false);
		// The logo and cap start above the screen at y 900 and 1200, with stop spots at 200 and
		// 330; the bar starts empty at fill 0.
		levels.Logo = image("Logo", levels.loadingScreen, "Logo").gameObject;
		levels.Logo.transform.localPosition = new Vector3(0, 900, 0);
		levels.LogoStopPosition = spot("Logo Stop", levels.loadingScreen, 0, 200);
		levels.cap = image("Cap", levels.loadingScreen, "Cap").gameObject;
		levels.cap.transform.localPosition = new Vector3(0, 1200, 0);
		levels.capStopPosition = spot("Cap Stop", levels.loadingScreen, 0, 330);
		Image loadingBar = image("Loading Bar", levels.loadingScreen, "Loading Bar");
		loadingBar.fillAmount = 0;
		levels.LoadinBar = loadingBar.gameObject;
	}

	// A level button: locked until Level.playAnimations finds its key, later levels bring more
	// customers (at most 12), a target below the total and less time for each.
	static Level level(GameObject panel, LevelManager levels, int category, int mode, int number)
	{
		string name = "Level " + number;
		Level level = image(name, panel, "Level Locked").gameObject.AddComponent<Level>();
		// A disabled Button keeps the level untappable until it is unlocked.
		level.gameObject.AddComponent<Button>().enabled = false;
		level.levelManager = levels;
		level.bgToChange = level.gameObject;
		level.starParent = node(name + " Stars", level.gameObject);
		for (int i = 1; i <= 3; i++)
		{
			image(name + " Star " + i, level.starParent, "Star Empty");
		}
		level.text = text(name + " Number", level.gameObject, number.ToString()).gameObject;
		level.text.AddComponent<Outline>();
		level.glow = image(name + " Glow", level.gameObject, "Glow", false).gameObject;
		level.title = image(name + " Title", level.gameObject, "Completed", false).gameObject;
		// Sprite order is full, empty, locked.
		level.star = sprites("Star Full", "Star Empty", "Star Locked");
		level.completeLevelImage = sprite("Level Complete");
		level.unlockLevelImage = sprite("Level Open");
		level.levelNumber = number;
		level.categoryNumber = category;
		level.modeNumber = mode;
		// Levels 1 to 10 give 3 to 12 customers.
		level.totalCustomers = 2 + number;
		// Integer division rounds down: level 1 needs 3 * 2 / 3 = 2, level 2 needs 8 / 3 = 2, and
		// level 10 needs 8.
		level.targetCustomers = level.totalCustomers * 2 / 3;
		// 62 - 2n runs from 60 at level 1 down to 42 at level 10.
		level.timeOfCustomer = 62 - 2 * number;
		return level;
	}
}
