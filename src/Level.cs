/*
 * Represents one level button on the selection screen. playAnimations reads per-level PlayerPrefs
 * flags, keyed by category, mode and level number, and styles the button as locked, newest
 * playable or completed; LevelManager calls it for every level when the screen opens. A click runs
 * selectLevel, which stores this level's customer settings under category-and-mode keys, plus the
 * plain category and mode, and then passes control to LevelManager.LoadingScreen to load the game
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level : MonoBehaviour {
	[HeaderAttribute("Managers")]
	public LevelManager levelManager;
	[HeaderAttribute("GameObjects")]
	public GameObject starParent;
	public GameObject text;
	public GameObject glow;
	public GameObject title;
	public GameObject bgToChange;
	[HeaderAttribute("Variables")]
	public int levelNumber;
	public int stars;
	public int timeOfCustomer;
	public int totalCustomers;
	public int targetCustomers;
	public int categoryNumber;
	public int modeNumber;
	[HeaderAttribute("UI Stuff")]
	public Sprite[] star;
	public Sprite completeLevelImage;
	public Sprite unlockLevelImage;

	void Start()
	{
	}

	public void playAnimations()
	{
			// making to unlock first level if other wise it's not unlock evenif all levels have unlock or unlock the level which one have remainig 3 star only
			PlayerPrefs.SetInt (GameConstants.levelNumber+categoryNumber.ToString()+modeNumber.ToString()+"1", 1);
			// With category 2, mode 0 and level 5 the key is LevelNumber205; 1 means unlocked, and
			// a missing key reads 0, so the level stays locked.
			if (PlayerPrefs.GetInt (GameConstants.levelNumber+categoryNumber.ToString()+modeNumber.ToString()+ levelNumber, 0) == 1) {
				text.SetActive (true);
				// Saved stars fill the first children of starParent with star[0], so starParent
				// needs at least as many children as the highest saved count.
				int savedStars = PlayerPrefs.GetInt (GameConstants.levelStar+categoryNumber.ToString()+modeNumber.ToString() + levelNumber, 0);
				for (int i = 0; i < savedStars; i++) {
					starParent.transform.GetChild (i).GetComponent<Image> ().sprite = star [0];
				}
				glow.SetActive (true);
				// If the following level is still locked, this is the newest playable level: every
				// star is reset to star[1], replacing the saved stars just drawn, and the unlocked
				// background is used.
				if (PlayerPrefs.GetInt (GameConstants.levelNumber+categoryNumber.ToString()+ modeNumber.ToString() +(levelNumber + 1).ToString(), 0) != 1) {
					for (int i = 0; i < starParent.transform.childCount; i++) {
						starParent.transform.GetChild (i).GetComponent<Image> ().sprite = star [1];
					}

					text.SetActive (true);
					text.GetComponent<Text> ().color = Color.white;
					text.GetComponent<Outline> ().effectColor = Color.black;
					bgToChange.GetComponent<Image> ().sprite = unlockLevelImage;
				} else {
					// An unlocked next level means this one is completed, so the saved stars stay
					// and the title and completed background are shown.
					title.SetActive (true);
					text.SetActive (true);
					text.GetComponent<Text> ().color = Color.white;
					text.GetComponent<Outline> ().effectColor = Color.black;
					bgToChange.GetComponent<Image> ().sprite = completeLevelImage;
				}
				this.transform.GetComponent<Button> ().enabled = true;
			} else {
				for (int i = 0; i < starParent.transform.childCount; i++) {
					starParent.transform.GetChild (i).GetComponent<Image> ().sprite = star [2];
				}
				glow.SetActive (false);
				text.GetComponent<Text> ().color = Color.blue;
				text.GetComponent<Outline> ().effectColor = Color.white;
				title.SetActive (false);

			}
	
		text.GetComponent<Text> ().text =  levelNumber.ToString();
		// The listener is removed before it is added, so however often the screen refreshes one
		// click calls selectLevel once.
		this.transform.GetComponent<Button> ().onClick.RemoveListener (selectLevel);
		this.transform.GetComponent<Button> ().onClick.AddListener (selectLevel);
	}

	public void selectLevel()
	{
		ConsoliGSSUtills.hideBanner ();
		SoundManager._instance. buttonSound (1f);
		// Without the level suffix this key holds the chosen level number, kept apart from the
		// per-level unlock flags that end in a level number.
		PlayerPrefs.SetInt (GameConstants.levelNumber+categoryNumber.ToString()+ modeNumber.ToString(), levelNumber);
		PlayerPrefs.SetInt (GameConstants.selectedLevelTimeOfCustomer+categoryNumber.ToString()+ modeNumber.ToString(), timeOfCustomer);
		PlayerPrefs.SetInt (GameConstants.selectedLevelTargetCustomers+categoryNumber.ToString()+ modeNumber.ToString(), targetCustomers);
		PlayerPrefs.SetInt (GameConstants.selectedLevelTotalCustomers+categoryNumber.ToString()+ modeNumber.ToString(), totalCustomers);
		PlayerPrefs.SetInt (GameConstants.categoryNumber, categoryNumber);
		PlayerPrefs.SetInt (GameConstants.modeNumber, modeNumber);
		Debug.Log ("Yes");
		// LoadingScreen ignores every call after the first, so repeated clicks start only one
		// load.
		levelManager.LoadingScreen ();
	}
}
