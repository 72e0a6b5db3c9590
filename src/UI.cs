using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pause dialogue with sound and music toggles; setting value 1, also the default, means on.
/// </summary>
public class UI : MonoBehaviour {

	#region Global Variables
	public static UI _instance;
	public GameObject pauseDailogue;
	public Image[] soundAndMusicImages;
	public Sprite[] soundAndMusicSprites;
	#endregion
	private void Start ()
	{
		// Sprite 0 and 1 are music on and off; sprites 2 and 3 are sound on and off.
		if (PlayerPrefs.GetInt (GameConstants.musicStatus, 1) == 1) {
			soundAndMusicImages[0].sprite = soundAndMusicSprites[0];
		} else {
			soundAndMusicImages[0].sprite = soundAndMusicSprites[1];
		}
		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAndMusicImages[1].sprite = soundAndMusicSprites[2];
		} else {
			soundAndMusicImages[1].sprite = soundAndMusicSprites[3];
		}

	}

	void Awake () {
		if (_instance == null) {
			_instance = this;
		}
	}


	public void clickOnPauseButton ()
	{
		SoundManager._instance.buttonSound (1);
		ConsoliGSSUtills.logScreen("Pause Button Clicked From Pause Dialogue");
		ConsoliGSSUtills.showAd(3);
		pauseDailogue.transform.parent.gameObject.SetActive (true);
		pauseDailogue.SetActive (true);
		// The game pauses only after the dialogue has finished scaling in, since the tween would
		// stall at timeScale 0.
		LeanTween.scale (pauseDailogue, Vector3.one, 0.3f).setOnComplete (stopGame);
		SoundManager._instance.popUpSound (1);
	}

	// PAUSE THE GAME
	public void stopGame ()
	{
		Time.timeScale = 0;
	}
	//IF CLICK ON RESUME BUTTON THEN SET THESE VALUES
	public void clickOnResumeButtonOnPause ()
	{
		Time.timeScale = 1;
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popDownSound (1);
		doOfDialogue ();
	}
	//IF CLICK ON REPLAY BUTTON THEN SET THESE VALUES
	public void clickOnReplayLevel ()
	{
		Time.timeScale = 1;
		ConsoliGSSUtills.logScreen("Replay Button Clicked From Pause Dialogue");
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popDownSound (1);
		Application.LoadLevel (1);
	}
	//IF CLICK ON HOME BUTTON THEN SET THESE VALUES
	public void clickOnHomeButton ()
	{
		Time.timeScale = 1;
		SoundManager._instance.buttonSound (1);
		PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 0);
		ConsoliGSSUtills.logScreen("Home Button Clicked From Pause Dialogue");
		ConsoliGSSUtills.showAd(1);
		SoundManager._instance.buttonSound (1);
		Application.LoadLevel (0);
	}
	//IF CLICK ON SOUND TOGGLE THEN SET THESE VALUES
	public void clickOnSoundToogleButton ()
	{
		// Each toggle unpauses and closes the dialogue, and timeScale must be 1 first so the close
		// tween can run.
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) 
		{
			PlayerPrefs.SetInt (GameConstants.soundStatus, 0);
			soundAndMusicImages [1].sprite = soundAndMusicSprites [3];
		} 
		else 
		{
			PlayerPrefs.SetInt (GameConstants.soundStatus, 1);
			soundAndMusicImages [1].sprite = soundAndMusicSprites [2];
		}
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popDownSound (1);
		doOfDialogue ();
	}
	//IF CLICK ON MUSIC TOGGLE THEN SET THESE VALUES
	public void clickOnMusicToogleButton ()
	{
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt (GameConstants.musicStatus, 1) == 1) {
			PlayerPrefs.SetInt (GameConstants.musicStatus, 0);
			soundAndMusicImages [0].sprite = soundAndMusicSprites [1];
			SoundManager._instance.stopMusic ();
		} else {
			soundAndMusicImages [0].sprite = soundAndMusicSprites [0];
			PlayerPrefs.SetInt (GameConstants.musicStatus, 1);
			SoundManager._instance.playMusic ();
		}
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popDownSound (1);
		doOfDialogue ();
	}
	// SCALE PAUSE DIALOGUE  AT 0.5 POINT
	private void doOfDialogue ()
	{
		// The dialogue shrinks to half size before both it and its parent are hidden; a scale-in
		// still running is cancelled so it cannot pause the game again.
		LeanTween.cancel (pauseDailogue);
		LeanTween.scale (pauseDailogue, new Vector3 (0.5f, 0.5f, 0.5f), 0.3f).setOnComplete (()=>{
			pauseDailogue.SetActive (false);
			pauseDailogue.transform.parent.gameObject.SetActive (false);
		});
	}

	void Update () {
	 
	}
}
