using UnityEngine;

public class ArrowScript : MonoBehaviour
{
	public GameObject destination;
	// Use this for initialization
	void Start()
	{
		// The object tagged AD is looked up one second after Start, not at once.
		Invoke("GetDestinationGameObject", 1);
	}


	void GetDestinationGameObject()
	{
		destination = GameObject.FindGameObjectWithTag("AD");
	
	}
	// Update is called once per frame
	void Update()
	{
		if (destination != null)
			transform.LookAt(destination.transform);
	}
}
