/*
 * Sets up a level and tracks its hurdles. Awake picks the day or night skybox and turns traffic on
 * or off, and Start puts the main controller into truck or helicopter mode. levelCompleteFunc
 * counts down hurdles reported by Fire1 and parkingpointR; at zero it stops the countdown, then
 * shows the completion dialog, 5 s apart.
 */
using UnityEngine;

public class LevelR : MonoBehaviour
{
    GameObject mainController;

    public int Hurdles;

    GameObject trafficController;
    GameObject itsManager;
    public bool trafficOn;

    public bool TruckMission;
    public bool HelicopterMission;
    public bool Night;
    public Material NightSkyBox;
    public Material DaySkyBox;
    
    // Use this for initialization
    void Awake()
    {
        daynightsettings();



        // Found in Awake rather than Start so it is ready when Start calls into
        // RealisticCityController.
        mainController = GameObject.FindGameObjectWithTag("mainController");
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

   void daynightsettings()
    {
        if (Night)
        {
            RenderSettings.skybox = NightSkyBox;

        }
        else
        {
            RenderSettings.skybox = DaySkyBox;
        }
    }
    void Start()
    {
        // TruckMission is checked first, so it wins when both flags are set; with neither set, no
        // mode is started.
        if (TruckMission)
        {
            mainController.GetComponent<RealisticCityController>().truckStartingFunction();
        }
        else if (HelicopterMission)
        {
            mainController.GetComponent<RealisticCityController>().heliCopterstartingFunction();

        }

      
    }

    public void levelCompleteFunc(int N)
    {

        Hurdles -= N;

        // Hurdles can drop below zero; any call that leaves it at or below zero schedules
        // stopTimer.
        if (Hurdles <= 0)
        {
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
