/*
 * Drives the main menu. On Start it shows a banner ad, fills the star displays for fifteen levels
 * of each city, applies the saved sound and music toggles, and refreshes the coin text every
 * second. UI buttons call MainMenuButtonClick, which switches on the clicked button's name to swap
 * panels, write preferences or start ads. The realistic and helicopter modes count as unlocked
 * when their PlayerPrefs flag is 1, and modeUnlockingSystem shows this on the city buttons. Sound
 * and music are on when their stored value is 0, so a fresh install starts with both enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class mainMenuController : MonoBehaviour 
{
	const string levelstarspreferences = "CARTOONCITYSTARSPREFS";
	const string levelstarspreferencesRealistic = "RealisticCITYSTARSPREFS";
	const string levelstarspreferencesHelicopter = "HelicopterCITYSTARSPREFS";
	const string vehicleController = "vehicleController";
	const string soundPrefs = "soundPreferences";
	const string musicPrefs = "musicPreferences";
	const string starsprefs = "STARSPREFERENCES";
	const string remainingHealth = "REMAININGHEALTH";
	const string CoinsPrefs = "COINPREFS";
	const string unlockingModePreferences = "unmoprefs";
	const string realisticLockPreference = "reloPrefs";
	const string helicopterLockPreference = "heloPrefs";
	public GameObject levelLockedDialogue;
	public GameObject mainMenuPanel;
	public GameObject coinsText;
	public GameObject addsGameObject;
	public GameObject levelSelectionPanelC;
	public GameObject levelSelectionPanelR;
	public GameObject levelSelectionPanelH;
	public GameObject levelSelectionPanelHeli;
	public GameObject settingsPanel;
	public GameObject quitPanel;
	public GameObject truckSettingsController;
	public GameObject backGroundImage;
	public GameObject CitySelectionPanel;
	public GameObject GaragePanel;
	public GameObject lockedModePanelLowCash;
	public GameObject lockedModeHighCash;
	public GameObject unlockWithCoins;
	bool HeliCity;
	public Button realisticCityButton;
	public Button helicopterCityButton;
	public GameObject[] ref_Levels;
	public GameObject[] ref_Levels_Realistic;
	public GameObject[] ref_Levels_Helicopter;
	public GameObject backgroundMusicGameObject;
	AudioSource backgroundmusicAudioSource;
	public GameObject sirenGameObject;
	AudioSource sirenAudioSource;
	public GameObject soundon;
	public GameObject soundoff;
	public GameObject musicon;
	public GameObject musicoff;

	void Start () 
	{
		addsGameObject.gameObject.GetComponent<Demo> ().Bannerads ();
		HeliCity = false;
		showingStars ();
		startingSoundSettings ();
		// A zero delay makes the first refresh happen at once; after that the text repeats every
		// second, so balance changes show within a second.
		InvokeRepeating("showingCoins",0.0f,1.0f);
	}
	void showingCoins()
	{
		int i = PlayerPrefs.GetInt (CoinsPrefs);
		// A negative balance is written back as 0, so a saved -200 is shown and stored as 0.
		if (i < 0) 
		{
			PlayerPrefs.SetInt (CoinsPrefs,0);
			i = PlayerPrefs.GetInt (CoinsPrefs);
		}
		coinsText.GetComponent<Text> ().text = System.Convert.ToString (i);
	}
	void startingSoundSettings()
	{
		backgroundmusicAudioSource = backgroundMusicGameObject.GetComponent<AudioSource> ();
		sirenAudioSource = sirenGameObject.GetComponent<AudioSource> ();
		// A missing key reads as 0, which means music on. The siren source is always muted or
		// unmuted together with the background music.
		if (PlayerPrefs.GetInt (musicPrefs) == 0) {
			backgroundmusicAudioSource.mute = false;
			sirenAudioSource.mute = false;
			musicon.SetActive (true);
			musicoff.SetActive (false);
		} else {
			sirenAudioSource.mute = true;
			backgroundmusicAudioSource.mute = true;
			musicon.SetActive (false);
			musicoff.SetActive (true);
		}
		if (PlayerPrefs.GetInt (soundPrefs) == 0) {
			soundon.SetActive (true);
			soundoff.SetActive (false);
		} else {
			soundon.SetActive (false);
			soundoff.SetActive (true);
		}
	}
	void showingStars()
	{
		int i;
		// The count of fifteen is fixed, so each ref_Levels array needs at least fifteen entries,
		// each with a StarProgress. Keys are prefix plus index: index 3 reads
		// "CARTOONCITYSTARSPREFS3".
		for(i = 0 ; i < 15 ; i++ )
		{
			int cartoonStars = PlayerPrefs.GetInt (levelstarspreferences + i.ToString ());
			int realisticStars = PlayerPrefs.GetInt (levelstarspreferencesRealistic + i.ToString ());
			int helicopterStars = PlayerPrefs.GetInt (levelstarspreferencesHelicopter + i.ToString ());
			ref_Levels [i].GetComponent<StarProgress> ().ShowStars (cartoonStars);
			ref_Levels_Realistic [i].GetComponent<StarProgress> ().ShowStars (realisticStars);
			ref_Levels_Helicopter [i].GetComponent<StarProgress> ().ShowStars (helicopterStars);
		}
	}
	string MyEscapeURL (string url)
	{
		// EscapeURL form-encodes spaces as '+'. In a mailto URL the body expects %20 for a space,
		// so the pluses are swapped; a literal '+' in the input was already encoded as %2B and is
		// not affected.
		return WWW.EscapeURL(url).Replace("+","%20");
	}
	/// <summary>
	/// This only unlocks buttons visually. A flag that is not 1 leaves the button as it is, so
	/// nothing is locked again here.
	/// </summary>
	void modeUnlockingSystem()
	{
		if (PlayerPrefs.GetInt (realisticLockPreference) == 1) 
		{
			realisticCityButton.gameObject.transform.FindChild ("Lock").gameObject.SetActive (false);
			realisticCityButton.gameObject.transform.FindChild ("Text").gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt (helicopterLockPreference) == 1) 
		{
			helicopterCityButton.gameObject.transform.FindChild ("Lock").gameObject.SetActive (false);
			helicopterCityButton.gameObject.transform.FindChild ("Text").gameObject.SetActive (true);
		}
	}
	public void MainMenuButtonClick(Button B)
	{
		// Case labels must match button object names exactly, including case; a name with no
		// matching case does nothing.
		switch (B.name) 
		{
		case "rewardvideomenu":
			// unlockingModePreferences records what the pending unlock is for: 0 here, 1 for the
			// realistic city and 2 for the helicopter city.
			PlayerPrefs.SetInt (unlockingModePreferences, 0);
			addsGameObject.gameObject.GetComponent<Demo>().RewardedAds ();
			break;
		case "garage" :
			GaragePanel.SetActive (true);
			break;
		case "play" :
			modeUnlockingSystem ();
			mainMenuPanel.SetActive (false);
			CitySelectionPanel.SetActive (true);
			break;
		case "oldcity" :
			addsGameObject.gameObject.GetComponent<Demo> ().startads ();
			CitySelectionPanel.SetActive (false);
			levelSelectionPanelC.SetActive (true);
			break;
		case "newcity" :
				HeliCity = false;
			// Only the values 1 and 0 are handled; any other stored value opens no panel.
			if (PlayerPrefs.GetInt (realisticLockPreference) == 1) 
			{
				addsGameObject.gameObject.GetComponent<Demo> ().startads ();
				CitySelectionPanel.SetActive (false);
				levelSelectionPanelR.SetActive (true);
			}
			else if (PlayerPrefs.GetInt (realisticLockPreference) == 0) 
			{
				PlayerPrefs.SetInt (unlockingModePreferences, 1);
				Debug.Log (PlayerPrefs.GetInt (unlockingModePreferences));
				lockedModeHighCash.SetActive (true);
			}
			break;
		case "helicity":
			HeliCity = true;
			if (PlayerPrefs.GetInt (helicopterLockPreference) == 1) {

				addsGameObject.gameObject.GetComponent<Demo> ().startads ();
				CitySelectionPanel.SetActive (false);
				levelSelectionPanelHeli.SetActive (true);
			}
			else if (PlayerPrefs.GetInt (helicopterLockPreference) == 0) 
			{
				PlayerPrefs.SetInt (unlockingModePreferences,2);
				// The cost is 5000 coins: a balance of 5000 opens the coin-unlock dialog, and 4999
				// opens the low-cash panel.
				if (PlayerPrefs.GetInt (CoinsPrefs) >= 5000)
				{
					unlockWithCoins.SetActive (true);
				}
				else if (PlayerPrefs.GetInt (CoinsPrefs) < 5000)
				{
					lockedModePanelLowCash.SetActive (true);
				}
			}
			break;
		case "unlockhelimode":
			unlockWithCoins.SetActive (false);
			// The cost is subtracted before the flag is set, so 7200 coins becomes 2200.
			// modeUnlockingSystem then removes the lock from the helicopter button straight away.
			PlayerPrefs.SetInt (CoinsPrefs, PlayerPrefs.GetInt (CoinsPrefs) - 5000);
			PlayerPrefs.SetInt (helicopterLockPreference, 1);
			modeUnlockingSystem ();
			break;
		case "unlockmode" :
			// This case does not write realisticLockPreference itself; modeUnlockingSystem shows
			// whatever value is stored when it runs.
			addsGameObject.gameObject.GetComponent<Demo> ().RewardedAds ();
			lockedModeHighCash.SetActive (false);
			modeUnlockingSystem ();
			break;
		case "cityselectionpanelback" :
			CitySelectionPanel.SetActive (false);
			mainMenuPanel.SetActive (true);
			break;
		case "modelockok":
			lockedModeHighCash.SetActive (false);
			lockedModePanelLowCash.SetActive (false);
			break;
		case "rateus" :
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fire.rescue.truck");
			break;
		case "feedback" :
			string emailaddress ="feedback@studio.example";
			string subject = MyEscapeURL ("FEEDBACK/SUGGESTION");
			// Device model and OS are added below the marker lines. The escaping keeps newlines
			// and spaces intact inside the mailto query string.
			string body = MyEscapeURL ("Please Enter your message here" + "\n\n\n\n" + "________" + "\n\n" + "Please Do Not Modify This" + "\n\n"
				+ "Model: " + SystemInfo.deviceModel + "\n\n" + "OS: " + SystemInfo.operatingSystem + "\n\n" + "________");
			Application.OpenURL("mailto:" + emailaddress + "?subject=" + subject + "&body=" + body);
			break;
		case "moregames":
			break;
		case "settings" :
			backGroundImage.SetActive (true);
			mainMenuPanel.SetActive (false);
			settingsPanel.SetActive (true);
			break;
		case "quit" :
			backGroundImage.SetActive (true);
			mainMenuPanel.SetActive (false);
			quitPanel.SetActive (true);
			break;
		case "truckcontrollersettings" :
			truckSettingsController.SetActive (true);
			mainMenuPanel.SetActive (false);
			break;
		case "Csettingsback" :
			truckSettingsController.SetActive (false);
			backGroundImage.SetActive (false);
			mainMenuPanel.SetActive (true);
			break;
		case "settingsback" :
			backGroundImage.SetActive (false);
			settingsPanel.SetActive (false);
			mainMenuPanel.SetActive (true);
			break;
		//Sound Toggles
		case "soundon":
			// Pressing the "on" icon switches sound off: it swaps the icons and stores 1, matching
			// how startingSoundSettings reads the key.
			soundon.SetActive (false);
			soundoff.SetActive (true);
			PlayerPrefs.SetInt (soundPrefs,1);
			break;
		case "soundoff":
			soundon.SetActive (true);
			soundoff.SetActive (false);
			PlayerPrefs.SetInt (soundPrefs,0);
			break;
		case "musicon":
			musicon.SetActive (false);
			musicoff.SetActive (true);
			// Storing 1 mutes both music and siren now, and startingSoundSettings mutes both again
			// on the next Start.
			PlayerPrefs.SetInt (musicPrefs,1);
			backgroundmusicAudioSource.mute = true;
			sirenAudioSource.mute = true;
			break;
		case "musicoff":
			musicon.SetActive (true);
			musicoff.SetActive (false);
			PlayerPrefs.SetInt (musicPrefs,0);
			backgroundmusicAudioSource.mute = false;
			sirenAudioSource.mute = false;
			break;
		//Conroller settings
		case "steering":
			// vehicleController stores 0 for steering, 1 for tilt and 2 for on-screen buttons;
			// each choice closes controller settings and returns to the main menu.
			PlayerPrefs.SetInt (vehicleController, 0);
			truckSettingsController.SetActive (false);
			mainMenuPanel.SetActive (true);
			break;
		case "tilt":
			PlayerPrefs.SetInt (vehicleController, 1);
			truckSettingsController.SetActive (false);
			mainMenuPanel.SetActive (true);
			break;
		case "uibuttons":
			PlayerPrefs.SetInt (vehicleController, 2);
			truckSettingsController.SetActive (false);
			mainMenuPanel.SetActive (true);
			break;
		//back buttons
		case "levelselectionpanelcback":
			levelSelectionPanelC.SetActive (false);
			CitySelectionPanel.SetActive (true);
			break;
		case "levelselectionpanelrback":
			// This back button closes the R, H and Heli panels.
			levelSelectionPanelR.SetActive (false);
			levelSelectionPanelH.SetActive (false);
			levelSelectionPanelHeli.SetActive (false);
			CitySelectionPanel.SetActive (true);
			break;
		case "lockedlevelok":
			levelLockedDialogue.SetActive (false);
			break;
		//Quit Dialogue
		case "quityes":
			// Application.Quit has no effect while running in the Unity editor.
			Application.Quit ();
			break;
		case "quitno":
			backGroundImage.SetActive (false);
			quitPanel.SetActive (false);
			mainMenuPanel.SetActive (true);
			break;


		}
	}
	public void GarageButtonClick(Button B)
	{
		switch (B.name) 
		{
		case "garagepanelback" :
			break;
			
		}
	}

}
