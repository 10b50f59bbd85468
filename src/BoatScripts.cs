/*
 * Moves the boat backward along its local z axis at 5 units per second; when it hits a
 * Hurdle-tagged object it spawns a fresh boat at the spawn point and destroys itself.
 */
using UnityEngine;

public class BoatScripts : MonoBehaviour
{
    public GameObject boatToInstanciate;
    public GameObject pointToInstanciate;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * -Time.deltaTime * 5);

    }

    void OnCollisionEnter(Collision C)
    {
        if (C.gameObject.tag == "Hurdle")
        {
            Instantiate(boatToInstanciate, pointToInstanciate.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
