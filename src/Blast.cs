/*
 * A trigger mine: when a Player-tagged collider enters it, it spawns the blast effect, throws the
 * player upward, pushes every rigidbody within radius away with an explosion force, then removes
 * itself after a delay.
 */
using UnityEngine;

public class Blast : MonoBehaviour
{

    public GameObject blastParticles;
    public float destroyme;
    public float radius;
    public float power;
    public float upForce;
    GameObject Bomb;
    // Use this for initialization
    void Start()
    {
        Bomb = gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "Player")
        {
            Instantiate(blastParticles, transform.position, Quaternion.identity);
            // The player object must carry a Rigidbody, or this line throws.
            C.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * 500, ForceMode.Impulse);
            detonateBomb();
            Debug.Log("blast");
        }
    }


    void detonateBomb()
    {
        Vector3 explosionPosition = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPosition, radius);
        foreach (Collider hit in colliders)
        {
            Rigidbody rb = hit.GetComponent<Rigidbody>();
            if (rb != null)
            {

                rb.AddExplosionForce(power, explosionPosition, radius, upForce);

                Debug.Log(rb.gameObject.name);
                // Scheduled once for each rigidbody found, the player included; the first
                // DestroyMe to run removes the bomb destroyme seconds later.
                Invoke("DestroyMe", destroyme);

            }
        }


    }



    void DestroyMe()
    {
        Destroy(gameObject);
    }

}
