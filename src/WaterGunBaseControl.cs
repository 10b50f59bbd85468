/*
 * Aims a water gun: a horizontal drag on the right half of the screen turns this object about Y,
 * up and down tilt the waterGun between pitches of -45 and -1 degrees, and DropWaterOn turns on
 * the emitter and its sound for one frame. Update handles touch first and then emission, which
 * clears the request.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaterGunBaseControl : MonoBehaviour {
	private const string soundPrefs = "soundPreferences";
	private const string levelNo = "levelToLoad";

	public float GunRotationSpeed = 0.2f;
	Vector2 startPosition;
	float movedPositionY;
	float movedPositionX;
	Vector3 stationaryPosition;
	public GameObject waterGun;
	public GameObject mainController;
	Rect touchScreenPart;
	public GameObject waterParticles;
	bool waterEmition;
	public GameObject watergunAudioGameObject;
	AudioSource watergunAudioSource;
	// Use this for initialization
	void Start () {
		watergunAudioSource = watergunAudioGameObject.GetComponent<AudioSource> ();
		mainController = GameObject.Find ("MainController");
		touchScreenPart=new Rect(Screen.width/2,0,Screen.width/2,Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
		TouchRotation ();
		EmitWaterFunction ();
	}
	public void up(){
		Vector3 rotation = waterGun.transform.localEulerAngles;
		float x = rotation.x;
		x -= 25 * Time.deltaTime;
		// localEulerAngles reads back in 0..360, so upward pitch lies in 315..360; a step that
		// lands between 1 and 315, e.g. from 316 to 313.5, snaps to -45.
		if (x < 315 && x > 1) {
			waterGun.transform.localEulerAngles = new Vector3 (-45, 0, 0);
		} else {
		waterGun.transform.localEulerAngles = new Vector3 (x, 0, 0);
		}
	}
	public void down(){
		Vector3 rotation = waterGun.transform.localEulerAngles;
		float x = rotation.x;
		x += 25 * Time.deltaTime;
		if (x > 359) {
			waterGun.transform.localEulerAngles = new Vector3 (-1, 0, 0);
		} else {
			waterGun.transform.localEulerAngles = new Vector3 (x, 0, 0);
		}
	}
	public void DropWaterOn(){
		waterEmition = true;
	}
	private void EmitWaterFunction(){
		if (waterEmition) {
			waterParticles.GetComponent<EllipsoidParticleEmitter> ().emit = true;
			if (PlayerPrefs.GetInt (soundPrefs) == 0) {
				watergunAudioSource.mute = false;
			}

		} else {
			watergunAudioSource.mute = true;
			waterParticles.GetComponent<EllipsoidParticleEmitter> ().emit = false;
		}
		// Cleared every frame, so DropWaterOn must be called each frame to keep water flowing,
		// which PressStates can do while a button is held.
		waterEmition = false;
	}
	void TouchRotation(){
		foreach(Touch t in Input.touches){
			if (touchScreenPart.Contains (t.position)) {

				switch (t.phase) {
				case TouchPhase.Began:
					startPosition = t.position;
					break;
				case TouchPhase.Moved:
					movedPositionY = t.position.x - startPosition.x;
					movedPositionX = t.position.y - startPosition.y;
					// Turns by 0.01 degree per pixel of drag from the touch start, every frame, so
					// holding 100 pixels right of the start keeps turning 1 degree per frame.
					gameObject.transform.Rotate (0, -(movedPositionY * -0.01f), 0);
					break;
				case TouchPhase.Ended:
					startPosition = t.position;
					break;
				case TouchPhase.Canceled:
					startPosition = t.position;
					break;
				}
			}

		}
	}
}
