/*
 * Runs one timed level: onStarting reads the 1-based level number from PlayerPrefs and spawns that
 * level with its mission text and time limit, the messageoff button starts the countdown that
 * Update drives, and running out of time shows the failed panel. Once counterStopped is set, the
 * remaining time is saved as a percentage, which showlevelCompleteDialogue turns into stars while
 * also unlocking the next level and adding 200 coins. helicopterLevelLoadPrefs picks helicopter
 * mode (1) or realistic mode (0) for the level caps and star keys.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RealisticCityMainController : MonoBehaviour {
	private const string levelNo = "levelToLoad";
	private const string unlockedLevelNoR = "unlockedLevelNoR";
	private const string unlockedLevelNoH = "unlockedLevelNoH";
	private const string soundPrefs = "soundPreferences";
	private const string levelstarspreferencesRealistic = "RealisticCITYSTARSPREFS";
	private const string levelstarspreferencesHelicopter = "HelicopterCITYSTARSPREFS";
	private const string remainingHealth = "REMAININGHEALTH";
	private const string CoinsPrefs = "COINPREFS";
	private const string calculatingTimePrefs = "TIMECALCULATING";
	private const string helicopterLevelLoadPrefs = "helelopreferences";

	public Text missionText;
	public GameObject messagePanel;
	public GameObject levelCompletePanel;
	public GameObject levelFailedPanel;
	public Text levelTimerText;
	public GameObject fireExtinguishedImage;
	public GameObject touchHelpPanel;
	public GameObject pausePanel;
	public GameObject loadingPanel;
	public GameObject addsGameObject;
	public Text CoinsText;
	public Text EfficiencyText;
	public Text DamageText;
	public Text LevelText;
	/// <summary>
	/// This number is 1-based; Levels, missionsName and levelsTimers are read at loadedLevelNo - 1,
	/// so the stored level must run from 1 to each array's length.
	/// </summary>
	int loadedLevelNo;
	bool counterStopped = false;

	public GameObject[] Levels;
	public string[] missionsName;
	public float[] levelsTimers;


	private float currentLevelTimer;
	/// <summary>
	/// Cleared after the first unlock, so repeated calls in one scene raise the unlocked level at
	/// most once.
	/// </summary>
	private bool canUnlock=true;
	private bool startTimer;
	/// <summary>
	/// Makes the stop sound and the time percentage happen only once after the counter stops.
	/// </summary>
	private bool timeroff = true;

	int LevelTime;

	public GameObject fireExtinguishedAudioGameObject;
	private AudioSource fireExtinguishedAudioSource;
	// Use this for initialization
	void Start () {
		onStarting ();
	}

	// Update is called once per frame
	void Update () {
		if (startTimer) {
			countDownTimer ();
		}
	}

	public void showlevelCompleteDialogue(){
		addsGameObject.gameObject.GetComponent<Demo> ().Passlevelads ();

		if (PlayerPrefs.GetInt (helicopterLevelLoadPrefs) == 0) {
			// Unlocks only when the highest unlocked level is the one played: with 3 unlocked,
			// clearing level 3 makes it 4, while clearing level 2 changes nothing.
			if (PlayerPrefs.GetInt (unlockedLevelNoR) == loadedLevelNo && canUnlock) {
				PlayerPrefs.SetInt (unlockedLevelNoR, PlayerPrefs.GetInt (unlockedLevelNoR) + 1);
				// Realistic mode caps at 10 levels; helicopter mode, below, caps at 5.
				if (PlayerPrefs.GetInt (unlockedLevelNoR) >= 10) {
					PlayerPrefs.SetInt (unlockedLevelNoR, 10);
				}
				canUnlock = false;
			}
		} else if (PlayerPrefs.GetInt (helicopterLevelLoadPrefs) == 1) {
			if (PlayerPrefs.GetInt (unlockedLevelNoH) == loadedLevelNo && canUnlock) {
				PlayerPrefs.SetInt (unlockedLevelNoH, PlayerPrefs.GetInt (unlockedLevelNoH) + 1);
				if (PlayerPrefs.GetInt (unlockedLevelNoH) >= 5) {
					PlayerPrefs.SetInt (unlockedLevelNoH, 5);
				}
				canUnlock = false;
			}
		}
		calculatingStarsFunc ();
		// Shows the new total before saving it, e.g. a stored 500 is shown and saved as 700.
		CoinsText.text = Convert.ToString (PlayerPrefs.GetInt (CoinsPrefs) + 200);
		PlayerPrefs.SetInt (CoinsPrefs, PlayerPrefs.GetInt (CoinsPrefs) +200);
		levelCompletePanel.SetActive (true);
	}


	public void showLevelFailedDialogue(){
		addsGameObject.gameObject.GetComponent<Demo> ().Passlevelads ();
		levelFailedPanel.SetActive (true);
	}
	private void onStarting(){
		fireExtinguishedAudioSource = fireExtinguishedAudioGameObject.GetComponent<AudioSource> ();
		messagePanel.SetActive (true);
		Time.timeScale = 1;
		counterStopped = false;
		loadedLevelNo = PlayerPrefs.GetInt (levelNo);
		Instantiate (Levels [loadedLevelNo-1]);
		missionText.text = missionsName[loadedLevelNo-1];
		currentLevelTimer = levelsTimers [loadedLevelNo - 1];
		LevelTime = (int) currentLevelTimer;
	}
	private void stopCountDownTimer(){
		counterStopped = true;
	}
	private void calculatingStarsFunc(){
		int timeLeftPercent = PlayerPrefs.GetInt (calculatingTimePrefs);
		int finalstars;
		// At 50% or more time left the player gets 3 stars, from 30 to 49 gets 2, and anything
		// lower gets 1.
		if (timeLeftPercent>=50) {
			finalstars = 3;
		} else if (timeLeftPercent >= 30 && timeLeftPercent < 50) {
			finalstars = 2;
		} else {
			finalstars=1;
		}
		// The star key is the mode prefix plus the zero-based slot, so realistic level 4 writes
		// RealisticCITYSTARSPREFS3.
		int starSlot = loadedLevelNo-1;
		if (PlayerPrefs.GetInt (helicopterLevelLoadPrefs) == 1) {
			PlayerPrefs.SetInt (levelstarspreferencesHelicopter + starSlot, finalstars);
		} else if (PlayerPrefs.GetInt (helicopterLevelLoadPrefs) == 0) {
			PlayerPrefs.SetInt (levelstarspreferencesRealistic + starSlot, finalstars);
		}
	}
	private void countDownTimer(){


		if (!counterStopped) {
			currentLevelTimer=currentLevelTimer-Time.deltaTime;
			if (currentLevelTimer > 0) {
				levelTimerText.text = string.Format ("Time: {000}", (int)currentLevelTimer);
			} else {
				// This branch is reached every frame after time runs out, so the panel stays on
				// while the timer keeps falling below zero.
				levelFailedPanel.SetActive (true);
			}
		} else {
			if (timeroff) {
				if (PlayerPrefs.GetInt (soundPrefs) == 0) {
					fireExtinguishedAudioSource.Play ();
				}
				timeroff = false;
				// LevelTime is the truncated start time, so 45.6 s left of 60 saves 76.
				float timeLeftPercent = currentLevelTimer / LevelTime;
				timeLeftPercent = timeLeftPercent * 100;
				PlayerPrefs.SetInt (calculatingTimePrefs, Convert.ToInt32 (timeLeftPercent));
			}
			levelTimerText.gameObject.SetActive (false);
			fireExtinguishedImage.SetActive (true);


		}
	}
	private void hideTouchPanel(){
		Destroy (touchHelpPanel);
	}
	/// <summary>
	/// Dispatches on the clicked Button's GameObject name; unknown names do nothing.
	/// </summary>
	public void GamePlayButtonClick(Button B){
		switch (B.name) {
		case("messageoff"):
			startTimer = true;
			messagePanel.SetActive (false);
			break;
		case("pause"):
			addsGameObject.gameObject.GetComponent<Demo> ().Passlevelads ();
			pausePanel.SetActive (true);
			// A zero timeScale makes Time.deltaTime 0, which also freezes the countdown.
			Time.timeScale = 0;
			break;
		case("resume"):
			pausePanel.SetActive (false);
			Time.timeScale = 1;
			break;
		case("next"):
			// Advances the saved level with wrap-around, 10 to 1 in realistic mode and 5 to 1 in
			// helicopter mode, then reloads this scene so onStarting reads the new number.
			if (PlayerPrefs.GetInt (helicopterLevelLoadPrefs) == 0) {
				if (PlayerPrefs.GetInt (levelNo) < 10) {
					PlayerPrefs.SetInt (levelNo, PlayerPrefs.GetInt (levelNo) + 1);
				} else {
					PlayerPrefs.SetInt (levelNo, 1);
				}
			}else if (PlayerPrefs.GetInt (helicopterLevelLoadPrefs) == 1) {
				if (PlayerPrefs.GetInt (levelNo) < 5) {
					PlayerPrefs.SetInt (levelNo, PlayerPrefs.GetInt (levelNo) + 1);
				} else {
					PlayerPrefs.SetInt (levelNo, 1);
				}
			}

			SceneManager.LoadSceneAsync (SceneManager.GetActiveScene().name);
			break;
		case("mainmenu"):
			loadingPanel.SetActive (true);
			// Restores normal time so the menu does not load frozen after a pause.
			Time.timeScale = 1;
			SceneManager.LoadSceneAsync ("mainmenu");
			break;
		case("restart"):
			loadingPanel.SetActive (true);
			SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
			break;
		}
	}



}
