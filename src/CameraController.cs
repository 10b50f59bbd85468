/*
 * Cycles the player camera through five views on each button press: view 0 leaves RCCCarCamera in
 * control, and views 1 to 4 switch it off and glide the camera toward positions[0] to positions[3]
 * while aiming it at the truck. cameraButtonClick advances positionCounter and parents the camera
 * to the truck, while Update applies the current view every frame.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
    public GameObject PlayerTruck;
    public GameObject playerCamera;
    public GameObject[] positions;
    /// <summary>
    /// Current view, kept in 0..4 by cameraButtonClick; views 1 to 4 need positions to hold at
    /// least four entries.
    /// </summary>
    int positionCounter;
	// Use this for initialization
	void Start () {
        positionCounter = 0;
    }
	
	// Update is called once per frame
	void Update () {
        if (positionCounter == 0)
        {
            playerCamera.GetComponent<RCCCarCamera>().enabled = true;
        }
        if (positionCounter == 1)
        {
            playerCamera.GetComponent<RCCCarCamera>().enabled = false;
            // Lerp by Time.deltaTime * 2 covers a share of the remaining distance each frame, e.g.
            // 4% at 0.02 s, so the camera eases in rather than jumping.
            playerCamera.transform.position = Vector3.Lerp(playerCamera.transform.position, positions[0].transform.position, Time.deltaTime * 2);
            playerCamera.transform.LookAt(PlayerTruck.transform.position);
        }
        if (positionCounter == 2)
        {
            playerCamera.GetComponent<RCCCarCamera>().enabled = false;
            playerCamera.transform.position = Vector3.Lerp(playerCamera.transform.position, positions[1].transform.position, Time.deltaTime * 2);
            playerCamera.transform.LookAt(PlayerTruck.transform.position);
        }
        if (positionCounter == 3)
        {
            playerCamera.GetComponent<RCCCarCamera>().enabled = false;
            playerCamera.transform.position = Vector3.Lerp(playerCamera.transform.position, positions[2].transform.position, Time.deltaTime * 2);
            playerCamera.transform.LookAt(PlayerTruck.transform.position);
        }
        if (positionCounter == 4)
        {
            playerCamera.GetComponent<RCCCarCamera>().enabled = false;
            playerCamera.transform.position = Vector3.Lerp(playerCamera.transform.position, positions[3].transform.position, Time.deltaTime * 2);
            playerCamera.transform.LookAt(PlayerTruck.transform.position);
        }

    }
    public void cameraButtonClick()
    {
        positionCounter++;
        if (positionCounter>0)
        {
            playerCamera.transform.parent = PlayerTruck.transform;
            playerCamera.GetComponent<RCCCarCamera>().enabled = false;
        }
        // A fifth press wraps back to view 0 and hands the camera back to RCCCarCamera.
        if (positionCounter==5)
        {
            playerCamera.GetComponent<RCCCarCamera>().enabled = true;
            positionCounter = 0;
        }


    }
}
