/*
 * Tracks the hurdles left in a level: parking points and fires call levelCompleteFunc, and when
 * the count reaches zero it stops the main controller's countdown, then shows the completion
 * dialog. Awake either starts the traffic spawner or turns traffic and the ITS manager off.
 */
using UnityEngine;

public class LevelC : MonoBehaviour
{
    GameObject mainController;


    public int Hurdles;

    GameObject trafficController;
    GameObject itsManager;
    public bool trafficOn;
    // Use this for initialization
    void Awake()
    {
        trafficController = GameObject.FindGameObjectWithTag("TrafficManager");
        itsManager = GameObject.FindGameObjectWithTag("ITSManager");
        if (trafficOn == true)
        {
            trafficController.GetComponent<TSTrafficSpawner>().InitializeMe();

        }
        else
        {
            trafficController.SetActive(false);

            itsManager.SetActive(false);


        }
    }


    void Start()
    {
        mainController = GameObject.FindGameObjectWithTag("mainController");


    }

    public void levelCompleteFunc(int N)
    {

        Hurdles -= N;

        if (Hurdles <= 0)
        {
            // Example: with Hurdles at 3, three calls of 1 reach 0; the countdown stops 5 s later
            // and the dialog appears 5 s after that.
            Invoke("stopTimer", 5);
        }

    }


    void stopTimer()
    {


        mainController.SendMessage("stopCountDownTimer");
        Invoke("MissionComplete", 5);
    }


    void MissionComplete()
    {
        mainController.SendMessage("showlevelCompleteDialogue");


    }
}
