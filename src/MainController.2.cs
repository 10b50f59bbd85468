using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using UnityEngine.SceneManagement;


/// <summary>
/// Runs one city level: picks the level prefab from the saved level number, counts down its time
/// limit, and on completion unlocks the next level, saves stars and adds coins.
/// </summary>
public class MainController : MonoBehaviour {

	/// <summary>
	/// PlayerPrefs keys; other scenes read and write the same keys, so renaming one breaks saved
	/// progress.
	/// </summary>
	private const string levelNo = "levelToLoad";
	private const string unlockedLevelNo = "unlockedLevelNo";
	private const string soundPrefs = "soundPreferences";
	private const string levelstarspreferences = "CITYSTARSPREFS";
	private const string CoinsPrefs = "COINPREFS";
	private const string calculatingTimePrefs = "TIMECALCULATING";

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
	int loadedLevelNo;
	bool counterStopped = false;

	public GameObject[] Levels;
	public string[] missionsName;
	public float[] levelsTimers;


	private float currentLevelTimer;
	private bool levelCompleted=true;
	private bool startTimer;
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

	/// <summary>
	/// Each call adds 200 coins, while the unlock step runs at most once per scene load because
	/// levelCompleted is cleared.
	/// </summary>
	public void showlevelCompleteDialogue(){
		addsGameObject.gameObject.GetComponent<Demo> ().Passlevelads ();
		if (levelCompleted) {
			// A level is unlocked only when the player beats the highest unlocked one; replaying
			// an earlier level unlocks nothing. The count is capped at 10.
			if (PlayerPrefs.GetInt (unlockedLevelNo) == loadedLevelNo) {
				PlayerPrefs.SetInt (unlockedLevelNo, PlayerPrefs.GetInt (unlockedLevelNo) + 1);
				if (PlayerPrefs.GetInt (unlockedLevelNo) >= 10) {
					PlayerPrefs.SetInt(unlockedLevelNo,10);
				}
				levelCompleted = false;
			}
		}
		calculatingStarsFunc ();
		// The displayed total is computed before saving so both show the same value.
		CoinsText.text = Convert.ToString (PlayerPrefs.GetInt (CoinsPrefs) + 200);
		PlayerPrefs.SetInt (CoinsPrefs, PlayerPrefs.GetInt (CoinsPrefs) +200);
		levelCompletePanel.SetActive (true);
	}


	public void showLevelFailedDialogue(){
		levelFailedPanel.SetActive (true);
	}
	/// <summary>
	/// Precondition: the saved level number is 1-based and no larger than Levels, missionsName and
	/// levelsTimers, which must be the same length. A value of 0 indexes -1 and throws.
	/// </summary>
	private void onStarting(){
		fireExtinguishedAudioSource = fireExtinguishedAudioGameObject.GetComponent<AudioSource> ();
		messagePanel.SetActive (true);
		// Resets any pause carried over from the previous scene.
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
	/// <summary>
	/// Stars depend only on the percent of time left: 50 or more gives 3, 30 to 49 gives 2,
	/// anything else gives 1. Saved under the key plus the 0-based level index.
	/// </summary>
	private void calculatingStarsFunc(){
		int finalhealth = PlayerPrefs.GetInt ("REMAININGHEALTH");
		int remainingtime = PlayerPrefs.GetInt (calculatingTimePrefs);
		int finalstars;
		if (remainingtime>=50) {
			finalstars = 3;
		} else if (remainingtime >= 30 && remainingtime < 50) {
			finalstars = 2;
		} else {
			finalstars=1;
		}
		int x = loadedLevelNo-1;
		PlayerPrefs.SetInt (levelstarspreferences + x, finalstars);
	}
	/// <summary>
	/// Runs only after the mission message is dismissed. Once stopped, the remaining time is turned
	/// into a percent exactly once, guarded by timeroff.
	/// </summary>
	private void countDownTimer(){
		

		if (!counterStopped) {
			currentLevelTimer=currentLevelTimer-Time.deltaTime;
			if (currentLevelTimer > 0) {
				levelTimerText.text = string.Format ("Time: {000}", (int)currentLevelTimer);
			} else {
				levelFailedPanel.SetActive (true);
			}
		} else {
			if (timeroff) {
				if (PlayerPrefs.GetInt (soundPrefs) == 0) {
					fireExtinguishedAudioSource.Play ();
				}
				timeroff = false;
				// Worked example: 45 s left of a 90 s limit gives 0.5, then 50, which is 3 stars.
				float currenttimepercent = ((currentLevelTimer / LevelTime));
				currenttimepercent = currenttimepercent * 100;
				int remainingseconds = Convert.ToInt32 (currenttimepercent);
				PlayerPrefs.SetInt (calculatingTimePrefs, remainingseconds);
			}
			levelTimerText.gameObject.SetActive (false);
			fireExtinguishedImage.SetActive (true);


		}
	}
	private void hideTouchPanel(){
		Destroy (touchHelpPanel);
	}
	/// <summary>
	/// Dispatches on the button's GameObject name, so buttons must be named exactly as these cases.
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
			Time.timeScale = 0;
			break;
		case("resume"):
			pausePanel.SetActive (false);
			Time.timeScale = 1;
			break;
		case("next"):
			// Level numbers wrap from 7 back to 1.
			if (PlayerPrefs.GetInt (levelNo) < 7) {
				PlayerPrefs.SetInt (levelNo, PlayerPrefs.GetInt (levelNo) + 1);
			} else {
				PlayerPrefs.SetInt (levelNo, 1);
			}
			SceneManager.LoadSceneAsync (SceneManager.GetActiveScene().name);
			break;
		case("mainmenu"):
			loadingPanel.SetActive (true);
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
