/*
 * Holds the shared keys under which the game stores settings and progress in PlayerPrefs, the
 * store, leaderboard and achievement identifiers, and a few integer codes. Every writer and reader
 * must use the same field, because a literal spelled differently elsewhere would address a
 * different stored value. Several keys are only bases: Level appends category, mode and level
 * numbers to them, which gives one key per level.
 */
using UnityEngine;

public class GameConstants {
	public static string isCoinsGiven = "IsCoinsGiven";
	public static string gameMode = "GameMode";
	/// <summary>
	/// Both are read with a default of 1, so sound and music count as on until the player turns
	/// them off; MainMenu stores only 0 or 1.
	/// </summary>
	public static string soundStatus = "SoundStatus";
	public static string musicStatus = "MusicStatus";
	public static string totalCoins = "TotalCoins";
	public static string ticketTutorial = "ticketTutorial";
	public static string stampTutorial = "StampTotorial";
	public static string stampClickTutorial = "StampClickTutorial";
	public static string pressTotalForTicketMode = "PressTotalForTicketMode";
	public static string resturenItemToturial = "ResturentItemTotrila";
	public static string gamePlayNumber = "GamePlayNumber";
	public static string starsOfGamePlay = "StarsOfGamePlay";
	public static string currentLevelOfCategoryNumber = "CurrentLevelOfCategoryNumber";
	public static string unlockCrediteCardMachine = "unlockedCrediteCardMachine"; 
	public static string unlockScanningMachine = "unlockedMobileScanningMachine";
	public static string tutorialStatus = "TutorialStatus";
	public static string isRobotDialogueShown = "isRobotDialogueShown";
	public static string isCandyDialogueShown = "isCandyDialogueShown";

	public static string rateUsDialogueStatus = "rateUsStatusDialogue";

	/// <summary>
	/// MainMenu.Start reads isunlockAll, and when it holds 1 it unlocks every item before restoring
	/// the individual unlocks.
	/// </summary>
	public static readonly string isRemoveAds = "isAdsRemoved";
	public static readonly string isunlockAll = "isunlockAll";

	/// <summary>
	/// The integer codes below go with the State key; they are not consecutive, so code must use
	/// these names rather than count values.
	/// </summary>
	public static readonly string stateOfPlayer = "State";
	public static readonly int Left = 2;
	public static readonly int Right = 3;
	public static readonly int IdleLeft = 5;
	public static readonly int IdleRight = 6;
	public static readonly int IdleOnCashier = 8;

	public static string removeAdsPreferences = "removeadsPreference";
	public static string unlockEverythingPreferences = "unlockEverythingPreference";
	public static string coinPackOf100Preferences = "coins100Preference";
	public static string coinPackOf300Preferences = "coins300Preference";
	public static string coinPackOf700Preferences = "coins700Preference";
	public static string coinPackOf1500Preferences = "coins1500Preference";

	//non consumeable
	public static string removeAds = "com.melrovik.shopping.mall.manager.cashier.girl.removeads";
	/// <summary>
	/// These product identifiers must match the store listing exactly, unlike the PlayerPrefs keys,
	/// which only need to agree within the game.
	/// </summary>
	public static string unlockEverything = "com.melrovik.shopping.mall.manager.cashier.girl.unlockeverything";

	//consumeAble
	public static string coinPackOf300 = "com.melrovik.shopping.mall.manager.cashier.girl.coins300";
	public static string coinPackOf1000 = "com.melrovik.shopping.mall.manager.cashier.girl.coins1000";
	public static string coinPackOf1500 = "com.melrovik.shopping.mall.manager.cashier.girl.coins1500";

	public static string checkForWatchVideo = "CheckForRewardedVideo";

	public static readonly string levelStar = "StarsOfLevel";
	/// <summary>
	/// MainMenu.Start opens level selection directly when this key holds 1 and then resets it to 0,
	/// so the flag acts for a single scene load.
	/// </summary>
	public static readonly string shouldLevelScreenActive = "ShouldLevelScreenActive";
	public static readonly string scrolValueConstant = "ScrolValueConstant";
	/// <summary>
	/// Used as a base: with category 2, mode 0 and level 5, Level reads the unlock flag at
	/// LevelNumber205, while LevelNumber20 without the level suffix holds the level last selected
	/// in that category and mode.
	/// </summary>
	public static readonly string levelNumber = "LevelNumber";
	public static readonly string levelNumberItemUnlock = "LevelNumberItemUnlock";
	public static readonly string levelNumberItemUnlockIndex = "LevelNumberItemUnlockIndex";
	public static readonly string selectedLevelTimeOfCustomer = "SelectedLevelTimeOfCustomer";
	public static readonly string selectedLevelTargetCustomers = "SelectedLevelTargetCustomers";
	public static readonly string selectedLevelTotalCustomers = "SelectedLevelTotalCustomers";
	/// <summary>
	/// Level.selectLevel stores categoryNumber and modeNumber with no suffix, and MainMenu.Start
	/// reads them back to reopen the same category and mode.
	/// </summary>
	public static readonly string categoryNumber = "NumberForGiveDataToGP";
	public static readonly string modeNumber = "EnvoinmentEffectNumber";

	public static readonly string adsCounter = "AdsCounter";
	public static readonly string dialogueCounter = "DialogueCounter";
	public static readonly string totalScore = "TotalScore";


	//LeaderBoard
	public static readonly string leaderBoardId = "LEADERBOARD_ID";

	//Achievments
	public static readonly string AchievmentId1 = "ACHIEVEMENT_ID_1";
	public static readonly string AchievmentId2 = "ACHIEVEMENT_ID_2";
	public static readonly string AchievmentId3 = "ACHIEVEMENT_ID_3";
	public static readonly string AchievmentId4 = "ACHIEVEMENT_ID_4";
	public static readonly string AchievmentId5 = "ACHIEVEMENT_ID_5";
}
