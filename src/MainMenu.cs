/*
 * Controls the main menu: state restored on scene load, the settings fan-out, sliding dialogues,
 * audio toggles, ad calls and the exit flow. Start either jumps into level selection with the
 * saved category and mode, when shouldLevelScreenActive holds 1, or shows the menu with a banner.
 * It then clears that flag and syncs the sound and music icons. Dialogues slide between
 * dialoguePositions[0], the shown spot, and dialoguePositions[1], the hidden spot. Their parent is
 * switched on before a slide in and off after a slide out. toggleSettings tracks whether the
 * settings children are spread out to buttonsPosition.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;




public class MainMenu : MonoBehaviour {
	[HeaderAttribute("GameObjects")]
	public GameObject levelSelection;
	public GameObject settingsButtons;
	public GameObject exitDialogue;
	public GameObject[] buttonsPosition;
	public GameObject[] dialoguePositions;

    public GameObject[] modeScreens; 

    public GameObject shopDialogue;

    public UnlockingItemManager unlockManager;
	[HeaderAttribute("UI Stuff")]
	public Image sound;
	public Image music;
	public Sprite[] soundImages;
	public Sprite[] musicImages;
    public int activeMode;
    public int activeCategory;

	public int shopCounter;

	public GameObject fountainParticles ;
	[HeaderAttribute("Other Variables")]
	public bool toggleSettings;

	public float smoothDeltaTime;
	public float msc;
	public float fps;
	public GameObject StatsTextDisplay;
    void Start()
	{

        // These come from Level.selectLevel, so a return from a level reopens the category and
        // mode the player last chose; both default to 0.
        activeCategory = PlayerPrefs.GetInt(GameConstants.categoryNumber, 0);
        activeMode = PlayerPrefs.GetInt(GameConstants.modeNumber, 0); 

        if (PlayerPrefs.GetInt (GameConstants.shouldLevelScreenActive, 0) == 1) {
            levelSelection.SetActive (true);
            levelSelection.GetComponent<LevelManager> ().playAnimationsOfLevel ();
            levelSelection.GetComponent<LevelManager>().activeThingsForNextLevel(activeCategory, activeMode);
			fountainParticles.SetActive (false);
            SoundManager._instance.changeTrack (SoundManager._instance.LevelSelection[UnityEngine.Random.Range(0, SoundManager._instance.LevelSelection.Length)]);
		} else {
            levelSelection.SetActive (false);
            this.transform.gameObject.SetActive (true);
			ConsoliGSSUtills.logScreen ("Banner shown");
			ConsoliGSSUtills.showBanner ();
            SoundManager._instance.changeTrack (SoundManager._instance. MaimMenu [UnityEngine.Random.Range (0, SoundManager._instance. MaimMenu.Length)]);
			}

		// Cleared on every load, so a later load of this scene opens the plain menu unless the
		// flag is set to 1 again.
		PlayerPrefs.SetInt (GameConstants.shouldLevelScreenActive, 0);

		// A missing key counts as 1, so on a first run both icons show index 0, the on sprite;
		// index 1 is the off sprite.
		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			sound.sprite = soundImages [0];
		} else {
			sound.sprite = soundImages [1];
		}

		if (PlayerPrefs.GetInt (GameConstants.musicStatus, 1) == 1) {
			music.sprite = musicImages [0];
		} else {
			music.sprite = musicImages [1];
		}


		// Unlocking everything runs before unlockItemsWhichAreUnlocked, so the individually saved
		// unlocks are applied afterward in either case.
		if(PlayerPrefs.GetInt(GameConstants.isunlockAll, 0) == 1){
			unlockAllItems ();
		}

        unlockManager.unlockItemsWhichAreUnlocked();
    }



	public void unlockAllItems()
	{
		unlockManager.unlockAllThings ();
	}


	public void clickOnPlayButton()
	{
        ConsoliGSSUtills.hideBanner ();
        SoundManager._instance. buttonSound (1f);
		ConsoliGSSUtills.logScreen ("Play Button Pressed");
		levelSelection.SetActive (true);
        SoundManager._instance.popDownSound (1f);
        levelSelection.transform.GetChild(0).gameObject.SetActive (true);
        LeanTween.scale (levelSelection.transform.GetChild (0).gameObject, Vector3.one, 0.3f);
        fountainParticles.SetActive (false);
        levelSelection.GetComponent<LevelManager>().playAnimationsOfLevel();
        SoundManager._instance.changeTrack (SoundManager._instance.LevelSelection[UnityEngine.Random.Range(0, SoundManager._instance.LevelSelection.Length)]);
        shopCounter++;
	}

	public void clickOnSettingsButton()
	{
		SoundManager._instance. buttonSound (1f);
		if (!toggleSettings) {
			toggleSettings = true;
			SoundManager._instance. popDownSound(1f);


			// Each child flies to the buttonsPosition entry with its own index, so buttonsPosition
			// needs at least as many entries as there are children.
			for (int i = 0; i < settingsButtons.transform.childCount; i++) {
				settingsButtons.transform.GetChild (i).gameObject.SetActive (true);
				LeanTween.move (settingsButtons.transform.GetChild (i).gameObject, buttonsPosition[i].transform.position, 0.3f);
			}


		} else {
			moveButtonsBack ();
		}
	}

	public void clickOnLeaderBoardButton()
	{
		ConsoliGSSUtills.showLeaderBoard (GameConstants.leaderBoardId);
	}

	public void clickOnAchievementButton()
	{
		ConsoliGSSUtills.showAchievements ();
	}


	private void moveButtonsBack()
	{
		SoundManager._instance.buttonSound (1f);
		SoundManager._instance. popDownSound(1f);
		toggleSettings = false;
		// All children slide back onto the settings parent; the child at index 0 stays active,
		// while doOffObjects switches the others off once the 0.3 second slide ends.
		for (int i =0; i < settingsButtons.transform.childCount; i++) {
			LeanTween.move (settingsButtons.transform.GetChild (i).gameObject, settingsButtons.transform.position, 0.3f);
			if (i != 0) {
				if (settingsButtons.transform.GetChild (i).gameObject.activeSelf) {
					StartCoroutine ( doOffObjects (settingsButtons.transform.GetChild (i).gameObject));
				}
			} 
		}
	}

	public void clickOnToggleSound()
	{
		// The saved flag and the icon flip together, 1 to 0 or 0 to 1, and the settings buttons
		// fold back after each toggle.
		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			sound.sprite = soundImages [1];
			PlayerPrefs.SetInt (GameConstants.soundStatus, 0);
		} else {
			sound.sprite = soundImages [0];
			PlayerPrefs.SetInt (GameConstants.soundStatus, 1);
		}
		moveButtonsBack ();
	}

	public void clickOnToggleMusic()
	{
		// Besides flipping the flag, SoundManager stops or starts the music at once.
		if (PlayerPrefs.GetInt (GameConstants.musicStatus, 1) == 1) {
			music.sprite = musicImages [1];
			PlayerPrefs.SetInt (GameConstants.musicStatus, 0);
			SoundManager._instance.stopMusic ();
		} else {
			music.sprite = musicImages [0];
			PlayerPrefs.SetInt (GameConstants.musicStatus, 1);
			SoundManager._instance.playMusic ();
		}
		moveButtonsBack ();
	}


	public void clickOnAboutUsOrShop(GameObject dialogue)
	{
		ConsoliGSSUtills.hideBanner ();
		SoundManager._instance. buttonSound (1f);
		SoundManager._instance. popDownSound(1f);
		// The parent is switched on before the slide, so the dialogue is visible as it moves in.
		dialogue.transform.parent.gameObject.SetActive(true);
		LeanTween.move (dialogue, dialoguePositions [0].transform.position, 0.3f);
		moveButtonsBack ();
	}

	public void clickOnCrossOfDialogues(GameObject dialogue)
	{
		// The banner comes back only while this menu object is active.
		if (this.transform.gameObject.activeSelf) {
			ConsoliGSSUtills.showBanner ();
		}
		SoundManager._instance. buttonSound (1f);
		SoundManager._instance. popUpSound(1f);
        // The parent is switched off only when the slide completes, so the exit motion stays
        // visible.
        LeanTween.move(dialogue, dialoguePositions[1].transform.position, 0.3f).setOnComplete(()=>{
		dialogue.transform.parent.gameObject.SetActive(false);
		});
	}

	public void clickOnLinkButtons(string link)
	{
		SoundManager._instance. buttonSound (1f);
		Application.OpenURL (link);
	}

    IEnumerator doOffObjects(GameObject button)
	{
		// The 0.3 second wait matches the slide back in moveButtonsBack, so each button disappears
		// as it arrives.
		yield return new WaitForSeconds (0.3f);
		button.SetActive (false);
	}


	public void clickOnHomeButton()
	{
		SoundManager._instance.changeTrack (SoundManager._instance. MaimMenu [UnityEngine.Random.Range (0, SoundManager._instance. MaimMenu.Length)]);
		SoundManager._instance.soundSource.Stop ();
		SoundManager._instance. buttonSound (1f);
		ConsoliGSSUtills.logScreen ("Home Button pressed from level Selection");
		ConsoliGSSUtills.showAd (1);
        this.transform.gameObject.SetActive(true);
		fountainParticles.SetActive (true);
        levelSelection.SetActive (false);
        // Every mode screen is turned off, so none stays open behind the restored menu.
        for (int i = 0; i < modeScreens.Length; i++) {
            modeScreens[i].SetActive(false);
        }
		ConsoliGSSUtills.showBanner ();
	}

    private void Update()
    {
        // Each Escape press shows an ad, hides the banner and slides the exit dialogue in;
        // clickOnPlayOn slides it out and restores the banner, and clickOnQuitButton closes the
        // app.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
			SoundManager._instance.buttonSound (1f);
			ConsoliGSSUtills.showAd (0);
			ConsoliGSSUtills.logScreen ("Exit Ad Shown");
			ConsoliGSSUtills.logScreen ("Banner hide, exit dialogue shown");
			ConsoliGSSUtills.hideBanner ();
			exitDialogue.transform.parent.gameObject.SetActive (true);
			LeanTween.move (exitDialogue, dialoguePositions [0].transform.position, 0.3f);
        }
    }

	public void clickOnMoreApp(){
		ConsoliGSSUtills.logScreen ("Click On More App buttons");
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
		moveButtonsBack ();
	}


	public void clickOnPlayOn()
	{
		SoundManager._instance. buttonSound (1f);
		LeanTween.move (exitDialogue, dialoguePositions [1].transform.position, 0.3f).setOnComplete (() => {
			exitDialogue.transform.parent.gameObject.SetActive (false);
			ConsoliGSSUtills.logScreen ("BAnner shown, exit dialogue hide");
			ConsoliGSSUtills.showBanner ();
		});
    }

	public void clickOnQuitButton()
	{
		SoundManager._instance. buttonSound (1f);
		// Application.Quit has no effect inside the Unity editor.
		Application.Quit ();
	}

}
