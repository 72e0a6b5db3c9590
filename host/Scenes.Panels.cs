/*
 * Builds scene 1's overlay panels on the canvas and wires each one to the game manager, UiManager
 * or its own controller. Most dialogues are made through popPanel, which nests a node scaled to
 * 0.3 inside an inactive panel; popIn is used where the parent is already a hidden container. The
 * result panel holds a complete dialogue and a fail dialogue built by the same loop, and each then
 * gets its own extra buttons.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 1's panels: target screen, coins and customer count, power-ups, pause, level result,
/// rate dialogue, ad button and tutorial. Dialogues start small; the game pops them in.
/// </summary>
public static partial class Scenes
{
	static void buildPanels(GameObject canvas, GameBoutiqueManager gameManager)
	{
		UiManager uiManager = gameManager.uiManager = node<UiManager>("Ui Manager", canvas);
		uiManager.gameManager = gameManager;
		// popPanel returns the inner dialogue, so targetScreen is the scaled node and its inactive
		// panel is the parent.
		GameObject target = uiManager.targetScreen = popPanel("Target Screen", canvas);
		uiManager.levelTextNumber = text("Level Number", target);
		uiManager.totalCustomerText = text("Total Customers", target);
		uiManager.targetCustomerText = text("Target Customers", target);
		uiManager.totalTimeText = text("Total Time", target);
		button("Play", target, uiManager.clickOnPlayButton);

		Coins coins = uiManager.coins = node<Coins>("Coins", canvas);
		text("Coins Earned", coins.gameObject, "0");
		image("Coin", coins.gameObject, "coin").gameObject.AddComponent<Animation>();
		coins.coinsParticles = node<ParticleSystem>("Coins Particles", coins.gameObject, false);

		UI ui = node<UI>("Pause Menu", canvas);
		button("Pause", ui.gameObject, ui.clickOnPauseButton);
		GameObject pause = ui.pauseDailogue = popPanel("Pause Dialogue", ui.gameObject);
		button("Resume", pause, ui.clickOnResumeButtonOnPause);
		button("Restart", pause, ui.clickOnReplayLevel);
		button("Main Menu", pause, ui.clickOnHomeButton);
		// Image order is music then sound, matching the sprite pairs below: music on and off, then
		// sound on and off.
		ui.soundAndMusicImages = new Image[] { button("Music", pause, ui.clickOnMusicToogleButton).GetComponent<Image>(), button("Sound", pause, ui.clickOnSoundToogleButton).GetComponent<Image>() };
		ui.soundAndMusicSprites = sprites("music on", "music off", "sound on", "sound off");

		CustomerUI customerUI = uiManager.customerUI = node<CustomerUI>("Customers", canvas);
		customerUI.uiManager = ui;
		customerUI.customerEnterText = text("Customers Entered", customerUI.gameObject, "0");
		customerUI.customerTotalText = text("Customers Total", customerUI.gameObject);

		PowerUp powerUp = node<PowerUp>("Power Ups", canvas);
		GameObject p = powerUp.gameObject;
		button("Refresh Time", p, powerUp.refreshTime).gameObject.AddComponent<Animation>();
		button("Stop Time", p, powerUp.stopTime).gameObject.AddComponent<Animation>();
		powerUp.costOfRefreshTime = 10;
		powerUp.costOfCandy = 15;
		// Index 0 is the stop and index 1 the start; the robot begins at the start, x -600.
		powerUp.robotPositions = new GameObject[] { spot("Robot Stop", p, 0, -100), spot("Robot Start", p, -600, -100) };
		// Customer.Update reads the active state of the robot and the candy every frame to refill
		// or hold its timer.
		powerUp.robot = image("Robot", p, "robot", false).gameObject;
		powerUp.robot.transform.localPosition = new Vector3(-600, -100, 0);
		powerUp.candy = image("Candy", p, "candy", false).gameObject;
		powerUp.candyImages = sprites("candy 1", "candy 2", "candy 3");
		GameObject ask = powerUp.dialogue = popPanel("Power Up Dialogue", p);
		text("Message", ask);
		button("OK", ask, powerUp.clickOnOK);
		button("Not OK", ask, powerUp.clickOnNotOk);
		powerUp.shop = popPanel("Shop", p);
		text("Shop Offer", powerUp.shop, "Get more coins");
		button("Close Shop", powerUp.shop, powerUp.clickOnCrossButtonOfShop);

		GameComplete result = gameManager.gameComplete = node<GameComplete>("Game Complete", canvas);
		result.gameManager = gameManager;
		GameObject results = node("Result Panel", result.gameObject, false);
		// Index 0 is the complete dialogue and index 1 the fail dialogue; both start inactive
		// inside an inactive panel.
		GameObject[] shown = { result.levelCompleteDialogue = popIn("Level Complete", results, false), result.levelFailDialogue = popIn("Level Fail", results, false) };
		// Each entry is one of GameComplete's two-slot arrays, so texts[j][i] is field j on
		// dialogue i; for example, texts[2][1] is scoreText[1] on the fail dialogue.
		Text[][] texts = { result.levelText = new Text[2], result.totalCoinsText = new Text[2], result.scoreText = new Text[2], result.customersText = new Text[2] };
		string[] names = { "Result", "Total Coins", "Score", "Served" };
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				// Coins and score start at "0", while the result and served texts start empty.
				texts[j][i] = text(names[j], shown[i], j == 1 || j == 2 ? "0" : "");
			}
			button("Replay", shown[i], result.clickOnReplay);
			button("Home", shown[i], result.clickOnHome);
		}
		// Next and Watch Video exist only on the complete dialogue, and Skip Level only on the
		// fail one.
		button("Next", shown[0], result.clickOnNext);
		button("Watch Video", shown[0], result.clickOnWatch);
		result.WatchVedioButton = button("Skip Level", shown[1], result.calickOnSkipLevelWatchVedio).gameObject;
		result.blinkingStars = new GameObject[] { image("Blinking Star", shown[0], "blinking star").gameObject };
		result.starImages = new Image[3];
		for (int i = 0; i < 3; i++)
		{
			Image star = result.starImages[i] = image("Star " + (i + 1), shown[0], "star");
			// The three stars start with their Image disabled, so Session's screen listing shows
			// them without a sprite.
			star.enabled = false;
			star.gameObject.AddComponent<Animation>();
		}
		result.starsParticles = node<ParticleSystem>("Stars Particles", shown[0], false);

		GameObject rate = gameManager.rateDialogue = popPanel("Rate Dialogue", canvas);
		text("Rate Question", rate, "Do you like the game?");
		button("Like", rate, gameManager.clickOnLikeButton);
		button("Don't Like", rate, gameManager.clickOnDontLikeButton);
		button("Not Now", rate, gameManager.clickOnNotNow);

		// adButton holds the Animation component added to the button, not the button itself.
		gameManager.adButton = button("Ad", canvas, gameManager.clickOnAdButton).gameObject.AddComponent<Animation>();

		Tutorial tutorial = node<Tutorial>("Tutorial", canvas);
		tutorial.gameManger = gameManager;
		tutorial.hand = image("Hand", tutorial.gameObject, "hand", false).gameObject;
		tutorial.dummy = node("Dummy", tutorial.gameObject);
		tutorial.handsImages = sprites("hand up", "hand down");
		GameObject typing = gameManager.textForTutorial = node("Tutorial Text", canvas, false);
		gameManager.tutorialText = text("Typed Text", typing);
		// The OK button passes the typing node to the tutorial.
		button("Tutorial OK", typing, () => tutorial.clickOnOnButton(typing));
		gameManager.textToType = "Tap the items that the customer wants.";
	}

	/// <summary>
	/// Makes a node scaled to 0.3 that the game later pops to full size; active defaults to true.
	/// </summary>
	static GameObject popIn(string name, GameObject parent, bool active = true)
	{
		GameObject created = node(name, parent, active);
		created.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		return created;
	}

	/// <summary>
	/// Wraps the dialogue in an inactive "&lt;name&gt; Panel" node and returns the dialogue, which
	/// itself stays active.
	/// </summary>
	static GameObject popPanel(string name, GameObject parent)
	{
		return popIn(name, node(name + " Panel", parent, false));
	}
}
