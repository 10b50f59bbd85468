/*
 * Same water-extinguished fire as Fire, but it logs each wet frame and reports its cleared hurdle
 * to a LevelR on the parent object. Water hits shrink the flame's start size at a growing rate,
 * and reaching zero leads, after delays, to the hurdle report and the fire's removal.
 */
using UnityEngine;

public class Fire1 : MonoBehaviour
{
    GameObject parentLevelManager;

    public bool waterFalling;

    public float timeToExplode;
    public float timer;

    public bool fireExtinguished;

    public GameObject SteamParticles;
    public GameObject FireParticles;

    public GameObject FireSprite;



    // Use this for initialization
    void Start()
    {
        // Requires a parent object that carries LevelR.
        parentLevelManager = gameObject.transform.parent.gameObject;

        waterFalling = false;
        timer = 0;

        fireExtinguished = true;

    }

    // Update is called once per frame
    void Update()
    {
        if (waterFalling == true)
        {

            WaterOnFire();
            print("water is falling");
            SteamParticles.GetComponent<EllipsoidParticleEmitter>().emit = true;
        }
        else
        {
            SteamParticles.GetComponent<EllipsoidParticleEmitter>().emit = false;
        }



        // Reset each frame; only continuing particle hits keep the steam on and the flame
        // shrinking.
        waterFalling = false;

    }

    void OnParticleCollision(GameObject G)
    {
        if (G.gameObject.tag == "Water")
        {
            waterFalling = true;
        }
    }

    void WaterOnFire()
    {


        timer += Time.deltaTime;
        // Each frame subtracts timer × deltaTime, so the longer the water falls the faster the
        // flame shrinks.
        FireParticles.GetComponent<ParticleSystem>().startSize -= timer * Time.deltaTime;

        if (FireParticles.GetComponent<ParticleSystem>().startSize <= 0)
        {


            // Queued again on every wet frame while the size stays at or below zero.
            Invoke("stopTimer", 5);
        }

    }


    void stopTimer()
    {



        Invoke("MissionComplete", 5);
        Invoke("MissionComplete", 6);
        // Guards the report so levelCompleteFunc receives 1 only once, however many stopTimer
        // calls run.
        if (fireExtinguished == true)
        {
            fireExtinguished = false;
            parentLevelManager.GetComponent<LevelR>().levelCompleteFunc(1);
        }
    }


    void MissionComplete()
    {
        FireParticles.SetActive(false);
        FireSprite.SetActive(false);
        destroyMe();

    }


    public void destroyMe()
    {
        Destroy(gameObject);
    }
}
