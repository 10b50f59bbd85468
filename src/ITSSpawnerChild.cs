/*
 * Five seconds after starting, finds the Player-tagged object and reparents itself under it, so it
 * then moves with the player.
 */
using UnityEngine;

public class ITSSpawnerChild : MonoBehaviour
{
    private GameObject player;
    private void Start()
    {
        Invoke("startme", 5);
    }



    void startme()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        transform.parent = player.transform;
    }





    // Update is called once per frame
    void Update()
    {
       
    }
}
