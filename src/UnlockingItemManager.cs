using UnityEngine;

/// <summary>
/// The level selection's locked buttons; each opens once the level key of its digits (category,
/// mode and level, as GameComplete.clickOnNext writes them, e.g. "006") reads 1.
/// </summary>
public class UnlockingItemManager : MonoBehaviour {
	public LevelManager levelManager;
	[Header("Locked buttons and their level digits")]
	public GameObject[] lockedButtons;
	public string[] levelDigits;

	public void unlockItemsWhichAreUnlocked () {
		for (int i = 0; i < lockedButtons.Length; i++) {
			if (PlayerPrefs.GetInt (GameConstants.levelNumber + levelDigits [i], 0) == 1) {
				levelManager.comminThingOnLevelunock (lockedButtons [i]);
			}
		}
	}

	public void unlockAllThings () {
		for (int i = 0; i < lockedButtons.Length; i++) {
			levelManager.comminThingOnLevelunock (lockedButtons [i]);
		}
	}
}
