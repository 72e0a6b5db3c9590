/*
 * Runs level selection and the move into the game scene. Choosing a mode opens the theme dialogue
 * with only that mode's panel. Choosing a category turns on one button from the shopping or direct
 * array, depending on the mode, and scales it up, while the back button hides and shrinks them all
 * again. MainMenu uses activeThingsForNextLevel to reopen a saved mode and category.
 * LoadingScreen, reached from Level.selectLevel, slides the logo, then the cap, then loads scene 1
 * in the background while filling the loading bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {
	[HeaderAttribute("GameObjects")]
	public GameObject loadingScreen;
	public GameObject Logo;
	public GameObject LogoStopPosition;
	public GameObject cap;
	public GameObject capStopPosition;
	public GameObject LoadinBar;
	public MainMenu mainMenu;
	[HeaderAttribute("Scripts")]
	public Level[] level;
	[HeaderAttribute("Other Variables")]
	public bool isPressed;
	public GameObject levelSelection;
	public GameObject mainMenuScene;
	public GameObject[] selectionButtonsforShoping;
	public GameObject[] selectionButtonForDirect;
	public GameObject[] themeSelection;
	public GameObject themeDialogue ;
	void Start()
	{
	}


	public void playAnimationsOfLevel()
	{
		for (int i = 0; i < level.Length; i++) {
			level [i].playAnimations ();
		}
	}



	/// <summary>
	/// Requires a Button, an Image and at least two children; the child at index 1 is hidden once
	/// the object is unlocked.
	/// </summary>
	public void comminThingOnLevelunock(GameObject objectToUnlock)
	{

		SoundManager._instance. itemUnlockSound (1f);
		objectToUnlock.GetComponent<Button> ().enabled = true;
		objectToUnlock.GetComponent<Image>().color = Color.white;
		objectToUnlock.transform.GetChild(1).gameObject.SetActive(false);
	}

	public void activeThingsForNextLevel(int activeCategory , int activeMode)
	{
		modeSelectionClicked (activeMode);
		// Mode 0 picks the shopping category buttons, and every other mode picks the direct ones.
		if (activeMode == 0) {
			categoryWithShopingSelection (activeCategory);
		} else {
			categoryDirectSelection (activeCategory);
		}
	}

	public void modeSelectionClicked(int modeNumber)
	{
		SoundManager._instance.buttonSound (1f);
		themeDialogue.SetActive (true);
		for (int i = 0; i < themeSelection.Length; i++) {
			// Only the panel at modeNumber is shown; a number outside the array hides all of them.
			if (i == modeNumber) {
				themeSelection [i].SetActive (true);
			} else {
				themeSelection [i].SetActive (false);
			}
		}

	}

	public void categoryDirectSelection(int number)
	{
		SoundManager._instance. buttonSound (1f);
		levelSelection.SetActive (true);
		for (int i = 0; i < selectionButtonForDirect.Length; i++) {
			if (i == number) {
				SoundManager._instance. popDownSound (1f);
				selectionButtonForDirect [i].SetActive (true);
				// The button grows from the 0.7 scale that clickOnBackButton leaves it at up to
				// 1.4 over 0.3 seconds.
				LeanTween.scale (selectionButtonForDirect[i], new Vector3 (1.4f, 1.4f, 1.4f), 0.3f);
			} else {
				
				selectionButtonForDirect [i].SetActive (false);
			}
		}
	}

	public void categoryWithShopingSelection(int number)
	{
		SoundManager._instance. buttonSound (1f);
		levelSelection.SetActive (true);
		for (int i = 0; i < selectionButtonsforShoping.Length; i++) {
			if (i == number) {
				SoundManager._instance. popDownSound (1f);

				selectionButtonsforShoping [i].SetActive (true);
				LeanTween.scale (selectionButtonsforShoping[i], new Vector3 (1.4f, 1.4f, 1.4f), 0.3f);
			} else {
				selectionButtonsforShoping [i].SetActive (false);
			}
		}
	}

	public void clickOnBackButton()
	{
		SoundManager._instance. buttonSound (1f);
		levelSelection.SetActive (false);
		// The count comes from the shopping array but both arrays are indexed, so
		// selectionButtonForDirect must be at least as long.
		for (int i = 0; i < selectionButtonsforShoping.Length; i++) {
			selectionButtonForDirect [i].SetActive (false);
			selectionButtonsforShoping [i].SetActive (false);
			selectionButtonForDirect [i].transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
			selectionButtonsforShoping [i].transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		}
	}

	public void clickOnBackButtonFromThemeSelection()
	{
		SoundManager._instance. buttonSound (1f);
		themeDialogue.SetActive (false);
	}

	public void clickOnHomeButton()
	{
		mainMenu.clickOnHomeButton ();
		themeDialogue.SetActive (false);
		clickOnBackButton ();
	}

	public void LoadingScreen()
	{
		// isPressed is not cleared in this class, so only the first call per scene load starts
		// loading and later clicks do nothing.
		if (!isPressed) {
			isPressed = true;
			loadingScreen.SetActive (true);
			// The logo and the cap each take 3 seconds, so the scene load begins about 6 seconds
			// after the click.
			LeanTween.move (Logo, LogoStopPosition.transform.position, 3).setOnComplete (() => {
				LeanTween.move (cap, capStopPosition.transform.position, 3).setOnComplete (() => {
					StartCoroutine (startLoading ());
				});
			});
		}

	}

	IEnumerator startLoading()
	{
			// Loads build index 1 in the background; each frame the bar's fill follows the
			// operation's 0 to 1 progress until it is done.
			AsyncOperation async = Application.LoadLevelAsync (1);
			while (!async.isDone) {
				LoadinBar.GetComponent<Image> ().fillAmount = async.progress;
				yield return null;
			}
	}
}
