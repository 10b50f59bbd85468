// Stand-in for the traffic asset's spawner, which can't be had here: it only says that traffic starts.
using UnityEngine;

public class TSTrafficSpawner : MonoBehaviour
{
	public void InitializeMe()
	{
		Debug.Log("traffic starts");
	}
}
