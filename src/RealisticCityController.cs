/*
 * Two entry methods each activate one vehicle's spawner and the main camera and hide the other
 * vehicle's buttons, and two hose-button methods flip between the RCCCarCamera follow view and a
 * fixed view at the hose. Both hose toggles read and flip the same cameraView field, which the
 * helicopter entry resets to 0. Entering hose view shows FireHose and TouchCanvas, and leaving it
 * hides FireHose.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Switches the scene between truck and helicopter play and toggles the hose view. cameraView is 0 when
/// the camera follows the vehicle and 1 when it is at the hose.
/// </summary>
public class RealisticCityController : MonoBehaviour {
    //Realistic City
    public GameObject[] truckButtons;	
	public GameObject[] heliCopterButtons;
	public GameObject HeliCopterSpawner;
	public GameObject TruckSpawner;
	public GameObject helicopterGameObject;
	public GameObject fireTruckWaterHosePosition;
	public GameObject heliCopterWaterHosePosition;
	public GameObject heliCopterMainCameraParent;
	public GameObject heliCopterMainCameraFollowingPosition;
	public GameObject mainCamera;
	public GameObject FireHose;
	public GameObject TouchCanvas;
		int cameraView;
	// Use this for initialization
	void Start () {
		mainCamera.GetComponent<RCCCarCamera> ().enabled = true;
	}

	public void heliCopterstartingFunction(){
		HeliCopterSpawner.SetActive (true);
		mainCamera.SetActive (true);
		foreach (GameObject button in truckButtons) {
			button.SetActive (false);
		}
			TouchCanvas.SetActive (false);
			FireHose.SetActive (false);

			mainCamera.GetComponent<RCCCarCamera> ().enabled = true;
			// The camera rides under the helicopter camera parent at the following pose, with
			// RCCCarCamera enabled.
			mainCamera.transform.parent = heliCopterMainCameraParent.transform;
			mainCamera.transform.position = heliCopterMainCameraFollowingPosition.transform.position;
			mainCamera.transform.rotation = heliCopterMainCameraFollowingPosition.transform.rotation;
			cameraView = 0;

	}
	public void truckStartingFunction(){
		TruckSpawner.SetActive (true);
		mainCamera.SetActive (true);
		foreach (GameObject button in heliCopterButtons) {
			button.SetActive (false);
		}
	} 
	public void TruckFireHosebuttonClick(){
		if (cameraView == 0) {
			mainCamera.GetComponent<RCCCarCamera> ().enabled = false;
			// Only the position is copied, so the camera keeps its current rotation while parented
			// to the hose point.
			mainCamera.transform.parent = fireTruckWaterHosePosition.transform;
			mainCamera.transform.position = fireTruckWaterHosePosition.transform.position;
			FireHose.SetActive (true);
			TouchCanvas.SetActive (true);
			cameraView = 1;

		} else {
			TouchCanvas.SetActive (false);
			FireHose.SetActive (false);
			mainCamera.GetComponent<RCCCarCamera> ().enabled = true;
			TouchCanvas.SetActive (true);
			// Unparents the camera and hands it back to RCCCarCamera; unlike the helicopter
			// toggle, no follow pose is restored here.
			mainCamera.transform.parent = null;
			cameraView = 0;
		}
	}
	public void HeliCopterFireHosebuttonClick(){
		if (cameraView == 0) {
			// A kinematic rigidbody stops physics from moving the helicopter while the hose view
			// is active; the else branch turns physics back on.
			helicopterGameObject.GetComponent<Rigidbody> ().isKinematic = true;
			mainCamera.GetComponent<RCCCarCamera> ().enabled = false;
			mainCamera.transform.parent = heliCopterWaterHosePosition.transform;
			mainCamera.transform.position = heliCopterWaterHosePosition.transform.position;
			FireHose.SetActive (true);
			TouchCanvas.SetActive (true);
			cameraView = 1;
		} else {
			TouchCanvas.SetActive (false);
			FireHose.SetActive (false);
			helicopterGameObject.GetComponent<Rigidbody> ().isKinematic = false;
			mainCamera.GetComponent<RCCCarCamera> ().enabled = true;
			mainCamera.transform.parent = heliCopterMainCameraParent.transform;
			mainCamera.transform.position = heliCopterMainCameraFollowingPosition.transform.position;
			mainCamera.transform.rotation = heliCopterMainCameraFollowingPosition.transform.rotation;
			cameraView = 0;
		}
	}

}
