/*
 * A parking spot: when a Player-tagged collider enters its trigger, it turns its sprite green,
 * reports one cleared hurdle to the LevelC on its parent, and removes this component so it counts
 * only once.
 */
using UnityEngine;

public class parkingpoint : MonoBehaviour
{
    GameObject parentLevelManager;

    public GameObject parkingSprite;

    // Use this for initialization
    void Start()
    {

        parentLevelManager = gameObject.transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter(Collider C)
    {

        if (C.gameObject.tag == "Player")
        {
            parkingSprite.GetComponent<SpriteRenderer>().color= Color.green;
            parentLevelManager.GetComponent<LevelC>().levelCompleteFunc(1);
            Destroy(gameObject.GetComponent<parkingpoint>());

            
            


        }


    }

}
