/*
 * Runs one gameplay scene: it reads the chosen level number from PlayerPrefs, spawns that level's
 * prefab and loads its mission text and time limit. The countdown starts when the mission message
 * is dismissed and stops when a level script sends stopCountDownTimer; the time left is saved as a
 * percentage, which showlevelCompleteDialogue turns into stars while unlocking the next level and
 * adding coins.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public partial class MainController : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs keys; levelstarspreferences is a prefix to which the zero-based level index is
    /// appended.
    /// </summary>
    const string levelNo = "levelToLoad";
    const string unlockedLevelNo = "unlockedLevelNo";
    const string soundPrefs = "soundPreferences";
      const string calculatingTimePrefs = "TIMECALCULATING";
    const string levelstarspreferences = "CARTOONCITYSTARSPREFS";
    const string remainingHealth = "REMAININGHEALTH";
    const string CoinsPrefs = "COINPREFS";
 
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
    public GameObject RataUsPanel;
    public Text CoinsText;


    private int loadedLevelNo;
    /// <summary>
    /// Lets the unlock happen at most once per scene load.
    /// </summary>
    private bool canUnlock = true;
    private bool counterStopped;
    /// <summary>
    /// The whole-second time limit, used as the denominator of the time-left percentage.
    /// </summary>
    int LevelTime;
   

    public GameObject[] Levels;
    public string[] missionsName;
    public float[] levelsTimers;
    private float currentLevelTimer;

    private bool startTimer;


    bool timeroff = true;

    public GameObject fireExtinguishedAudioGameObject;
    private AudioSource fireExtinguishedAudioSource;

    
    void Start()
    {
      
        onStarting();
        Debug.Log(loadedLevelNo);
        Debug.Log(PlayerPrefs.GetInt(unlockedLevelNo));
    }

    
    void Update()
    {
        if (startTimer)
        {
            countDownTimer();
        }
    }

    public void showlevelCompleteDialogue()
    {

        // Unlocks only when the player finished their highest unlocked level; replaying an earlier
        // level still earns stars and coins.
        if (PlayerPrefs.GetInt(unlockedLevelNo) == loadedLevelNo)
        {
            
            if (PlayerPrefs.GetInt(unlockedLevelNo) == 2 && loadedLevelNo == 2)

            {
                RataUsPanel.SetActive(true);

            }

            if (canUnlock == true)
            {
                PlayerPrefs.SetInt(unlockedLevelNo, PlayerPrefs.GetInt(unlockedLevelNo) + 1);
                // Capped at the 15 levels, so the menu never unlocks more buttons than it has.
                if (PlayerPrefs.GetInt(unlockedLevelNo) >= 15)
                {
                    PlayerPrefs.SetInt(unlockedLevelNo, 15);
                }
                Debug.Log(PlayerPrefs.GetInt(unlockedLevelNo));

                canUnlock = false;
                addsGameObject.gameObject.GetComponent<Demo>().Passlevelads();

            }
            
        }
        levelCompletePanel.SetActive(true);

        calculatingStarsFunc();

        CoinsText.text = System.Convert.ToString(PlayerPrefs.GetInt(CoinsPrefs) + 200);

        PlayerPrefs.SetInt(CoinsPrefs, PlayerPrefs.GetInt(CoinsPrefs) + 200);

    }

    void calculatingStarsFunc()
    {
        // Percent of the time limit left, stored by countDownTimer when the countdown stopped.
        int timeLeftPercent = PlayerPrefs.GetInt(calculatingTimePrefs);

        int stars;

        // Example: 38 gives 2 stars, 50 or more gives 3, below 30 gives 1.
        if (timeLeftPercent >= 50)
        {
            stars = 3;
        }
        else if (timeLeftPercent >= 30 && timeLeftPercent <50)
        {
            stars = 2;
        }
        else
        {
            stars = 1;
        }

        Debug.Log(stars);

        int starSlot;

        // Levels count from 1 and slots from 0, so level 1's stars go under the key with suffix 0.
        starSlot = loadedLevelNo - 1;

        PlayerPrefs.SetInt(levelstarspreferences + starSlot, stars);
    }

    public void showLevelFailedDialogue()
    {
        addsGameObject.gameObject.GetComponent<Demo>().Passlevelads();
        levelFailedPanel.SetActive(true);
    }



    private void onStarting()
    {
        fireExtinguishedAudioSource = fireExtinguishedAudioGameObject.GetComponent<AudioSource>();
        messagePanel.SetActive(true);
        // timeScale persists across scene loads, so this undoes a pause carried over through
        // restart or next.
        Time.timeScale = 1;
        counterStopped = false;


        // Must be from 1 up to the lengths of Levels, missionsName and levelsTimers, because each
        // is indexed with loadedLevelNo - 1.
        loadedLevelNo = PlayerPrefs.GetInt(levelNo);

        Instantiate(Levels[loadedLevelNo - 1]);

        missionText.text = missionsName[loadedLevelNo - 1];
        currentLevelTimer = levelsTimers[loadedLevelNo - 1];
        LevelTime =(int) currentLevelTimer;

    }



    void stopCountDownTimer()
    {
        // Reached from LevelC or LevelR through SendMessage, which also calls private methods.
        counterStopped = true;
    }



    void countDownTimer()
    {
        if (!counterStopped)
        {
            currentLevelTimer -= Time.deltaTime;
            if (currentLevelTimer > 0)
            {
                // The cast drops fractions, so 12.9 s left shows as 12.
                levelTimerText.text = string.Format("Time: {000}", (int)currentLevelTimer);
            }
            else
            {
                levelFailedPanel.SetActive(true);
            }
        }
        else
        {
           
            // timeroff makes the sound and the percentage run only on the first frame after the
            // stop.
            if(timeroff == true)
            {
                if (PlayerPrefs.GetInt(soundPrefs) ==0 )
                {
                    fireExtinguishedAudioSource.Play();
                }
                timeroff = false;
                // Example: a 120 s limit with 45 s left gives 37.5, which Convert.ToInt32 rounds
                // to 38.
                float timeLeftPercent = currentLevelTimer / LevelTime;
                timeLeftPercent *= 100;

                PlayerPrefs.SetInt(calculatingTimePrefs, System.Convert.ToInt32(timeLeftPercent));
            }

            levelTimerText.gameObject.SetActive(false);
            fireExtinguishedImage.SetActive(true);
        }
    }

    

    private void hideTouchPanel()
    {
        Destroy(touchHelpPanel);
    }


    public void GamePlayButtonClick(Button B)
    {
        // Each case matches the name of the clicked Button's GameObject; other names do nothing.
        switch(B.name)
        {

            case "raterate":
                RataUsPanel.SetActive(false);
                addsGameObject.gameObject.GetComponent<Demo>().Rateus();
               
               
                break;

            case "rateclose":
                RataUsPanel.SetActive(false);

                break;

            case "messageoff":
                // The countdown begins only once the mission message is dismissed; the touch help
                // then shows for 4 s.
                startTimer = true;
                messagePanel.SetActive(false);
                touchHelpPanel.SetActive(true);
                Invoke("hideTouchPanel", 4.0f);
                break;

            case "pause":
                addsGameObject.gameObject.GetComponent<Demo>().Passlevelads();
                pausePanel.SetActive(true);
                // Stops scaled time, so the countdown driven by Time.deltaTime and pending Invoke
                // delays halt until resume.
                Time.timeScale = 0;
                break;

            case "resume":
                pausePanel.SetActive(false);
                Time.timeScale = 1;
                break;
            case "next":
                
                // Advances the level, wrapping from 15 back to 1; reloading the scene reruns
                // onStarting with the new number.
                if(PlayerPrefs.GetInt(levelNo)<15)
                {
                    PlayerPrefs.SetInt(levelNo, PlayerPrefs.GetInt(levelNo) + 1);
                }
                else
                {
                    PlayerPrefs.SetInt(levelNo,  1);
                }
                SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
                break;

            case "mainmenu":
                loadingPanel.SetActive(true);
                // Restored so a pause from the pause panel does not carry into the menu scene.
                Time.timeScale = 1;
                SceneManager.LoadSceneAsync("mainmenu");
                break;

            case "restart":
                
                loadingPanel.SetActive(true);
                SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
                break;
        }
    }
}
