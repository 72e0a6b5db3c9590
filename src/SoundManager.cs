/*
 * Gives the game one audio object that every scene reaches through the static _instance. Tracks go
 * to musicSource through changeTrack, playMusic and stopMusic. Each effect method passes its own
 * clip and volume to play, which fires it on soundSource as a one-shot. The on/off settings are
 * read from PlayerPrefs on every call, with 1 as the default, so both are on until a setting of
 * another value is saved.
 */
using UnityEngine;

/// <summary>
/// Music and sound effects for both scenes, kept across scene loads; music plays only while the
/// music setting is on and effects only while the sound setting is on.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager _instance;
	[Header("Sources")]
	public AudioSource musicSource;
	public AudioSource soundSource;
	[Header("Tracks")]
	public AudioClip[] MaimMenu;
	public AudioClip[] LevelSelection;
	public AudioClip[] GamePlay;
	[Header("Effects")]
	public AudioClip button, popDown, popUp, itemUnlock, coinsAdd, coinsDeduct, coinsCounting, levelComplete, levelFail, pickItems, calculator, timeRefresh, timeStop, currencyNote;

	void Awake () {
		// The first copy to wake claims _instance and outlives scene loads; any later copy
		// destroys its whole game object, so the first one keeps its sources and clips.
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}

	public void changeTrack (AudioClip clip) {
		// The clip is set even with music off, so a later playMusic call, which does not read
		// musicStatus, starts this track.
		musicSource.clip = clip;
		if (PlayerPrefs.GetInt (GameConstants.musicStatus, 1) == 1) {
			musicSource.Play ();
		}
	}

	public void stopMusic () {
		musicSource.Stop ();
	}

	public void playMusic () {
		musicSource.Play ();
	}

	void play (AudioClip clip, float volume) {
		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundSource.PlayOneShot (clip, volume);
		}
	}

	public void buttonSound (float volume) { play (button, volume); }
	public void popDownSound (float volume) { play (popDown, volume); }
	public void popUpSound (float volume) { play (popUp, volume); }
	public void itemUnlockSound (float volume) { play (itemUnlock, volume); }
	public void coinsAddSound (float volume) { play (coinsAdd, volume); }
	public void coinsDeductSound (float volume) { play (coinsDeduct, volume); }
	public void coinsCountingSound (float volume) { play (coinsCounting, volume); }
	public void levelCompleteSound (float volume) { play (levelComplete, volume); }
	public void levelFailSound (float volume) { play (levelFail, volume); }
	public void pickItemsSound (float volume) { play (pickItems, volume); }
	public void calculatorSound (float volume) { play (calculator, volume); }
	public void timeRefreshSound (float volume) { play (timeRefresh, volume); }
	public void timeStopSound (float volume) { play (timeStop, volume); }
	public void currencyNoteSound (float volume) { play (currencyNote, volume); }
}
