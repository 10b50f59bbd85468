/*
 * A fire put out by water particles: on each frame that water hits it, the flame shrinks and steam
 * shows. Once the flame's start size reaches zero, it reports one cleared hurdle to the LevelC on
 * its parent, then hides its visuals and destroys itself.
 */
using UnityEngine;

public class Fire : MonoBehaviour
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
        // The fire must be a child of the level object that carries LevelC.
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

            SteamParticles.GetComponent<EllipsoidParticleEmitter>().emit = true;
        }
        else
        {
            SteamParticles.GetComponent<EllipsoidParticleEmitter>().emit = false;
        }



        // Cleared every frame, so the flag stays true only while OnParticleCollision keeps setting
        // it.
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
        // timer is the total time spent under water, so the shrink speeds up: after 2 s at 60 fps
        // each frame removes about 2 × 1/60 ≈ 0.033.
        FireParticles.GetComponent<ParticleSystem>().startSize -= timer * Time.deltaTime;

        if (FireParticles.GetComponent<ParticleSystem>().startSize <= 0)
        {


            Invoke("stopTimer", 5);
        }

    }


    void stopTimer()
    {


       
        Invoke("MissionComplete", 5);
        Invoke("MissionComplete", 6);
        // stopTimer can be queued on many frames; this flag lets only the first run report the
        // hurdle.
        if (fireExtinguished == true)
        {
            fireExtinguished = false;
            parentLevelManager.GetComponent<LevelC>().levelCompleteFunc(1);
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
