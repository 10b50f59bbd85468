/*
 * A parking spot for LevelR levels: the player entering the trigger turns the sprite green,
 * reports one hurdle to the parent's LevelR, and removes this component so later entries count
 * nothing.
 */
using UnityEngine;

public class parkingpointR : MonoBehaviour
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
            parkingSprite.GetComponent<SpriteRenderer>().color = Color.green;
            parentLevelManager.GetComponent<LevelR>().levelCompleteFunc(1);
            Destroy(gameObject.GetComponent<parkingpointR>());






        }


    }

}
