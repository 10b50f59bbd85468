/*
 * Applies the saved sound, music and steering choices to the truck's RCCCarControllerV2 and audio
 * sources in Start, then lets buttons change them. controllerButtonClick cycles the steering mode
 * through PlayerPrefs and TruckControlls reads it back, so the saved value decides the mode. The
 * siren starts unmuted only when sound is on, and SirenButtonClick toggles it only then.
 */
using UnityEngine;
using UnityEngine.UI;

public class TruckUiController : MonoBehaviour {

	/// <summary>
	/// Steering mode key: 0 is steering wheel, 1 is accelerometer, 2 is neither; an unset key reads
	/// as 0.
	/// </summary>
	private const string vehicleController = "vehicleController";
	private const string soundPrefs = "soundPreferences";
	private const string musicPrefs = "musicPreferences";

	public GameObject backgroundAudioGameObject;
	public GameObject TruckSirenGameObject;
	private AudioSource truckSirenAudioSource;
	private AudioSource backgroundMusicAudioSource;

	private bool sirenIsOn;

	public GameObject tiltButton;
	public GameObject moveButton;
	public GameObject steeringButton;
	// Use this for initialization
	void Start () {
		backgroundMusicAudioSource = backgroundAudioGameObject.GetComponent<AudioSource> ();
		truckSirenAudioSource = TruckSirenGameObject.GetComponent<AudioSource> ();
		sirenIsOn = false;
		// Muted first so the siren stays silent whenever soundPrefs is not 0.
		truckSirenAudioSource.mute = true;
		if (PlayerPrefs.GetInt (soundPrefs) == 0) {
			truckSirenAudioSource.mute = false;
			sirenIsOn = true;
				// With sound on, marked by 0, this sets the car sound limits; otherwise carsound
				// zeroes them all.
				carsoundOn ();
		} else {
			carsound ();
		}
		// musicPrefs uses the same convention: 0 plays the background music.
		if (PlayerPrefs.GetInt (musicPrefs) == 0) {
			backgroundMusicAudioSource.mute = false;
		} else {
			backgroundMusicAudioSource.mute = true;
		}
		TruckControlls ();
	}
	/// <summary>
	/// Each button hides itself and shows the next, giving the cycle Tilt (mode 0) to handle (mode
	/// 2) to move (mode 1) and back to Tilt.
	/// </summary>
	public void controllerButtonClick(Button B){
		switch (B.name) {
		case "Tilt":
			tiltButton.SetActive (false);
			steeringButton.SetActive (true);
			PlayerPrefs.SetInt (vehicleController, 0);
			TruckControlls ();
			break;	
		case "handle":
			steeringButton.SetActive (false);
			moveButton.SetActive (true);
			PlayerPrefs.SetInt (vehicleController, 2);
				TruckControlls ();
			break;
		case "move":
			moveButton.SetActive (false);
			tiltButton.SetActive (true);
			PlayerPrefs.SetInt (vehicleController, 1);
			TruckControlls ();
			break;
		}
	}
	/// <summary>
	/// Any value other than 0, 1 or 2 leaves the current steering flags untouched.
	/// </summary>
	private void TruckControlls(){
		if (PlayerPrefs.GetInt (vehicleController) == 0) {
			this.gameObject.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			this.gameObject.GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
		}
		if (PlayerPrefs.GetInt (vehicleController) == 1) {
			this.gameObject.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;
			this.gameObject.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
		}
		if (PlayerPrefs.GetInt (vehicleController) == 2) {
			this.gameObject.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			this.gameObject.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
		}
	}

	public void carsoundOn(){
		// These are the volume and pitch limits used when sound is on.
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxBrakeSoundVolume = 0.2f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxCrashSoundVolume = 0.59f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxEngineSoundPitch = 1.57f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxEngineSoundVolume = 0.51f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxGearShiftingSoundVolume = 0.3f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxWindSoundVolume = 0.25f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().minEngineSoundPitch = 0.44f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().minEngineSoundVolume = 0.05f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxSkidSoundVolume = 0.2f;
	
	}
	/// <summary>
	/// Zero limits for volume and pitch silence each car sound channel set here.
	/// </summary>
	public void carsound(){
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxBrakeSoundVolume = 0.0f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxCrashSoundVolume = 0.0f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxEngineSoundPitch = 0.0f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxEngineSoundVolume = 0.0f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxGearShiftingSoundVolume = 0.0f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxWindSoundVolume = 0.0f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().minEngineSoundPitch = 0.0f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().minEngineSoundVolume = 0.0f;
		this.gameObject.GetComponent<RCCCarControllerV2> ().maxSkidSoundVolume = 0.0f;

	}

	// Update is called once per frame
	void Update () {
	}

	public void SirenButtonClick()
	{
		// With sound off the button does nothing, so the siren stays muted.
		if (PlayerPrefs.GetInt (soundPrefs) == 0) {
			if (sirenIsOn) {
				sirenIsOn = false;
				truckSirenAudioSource.mute = true;
			} else {
				truckSirenAudioSource.mute = false;
				sirenIsOn = true;
			}
		}
	}
}
