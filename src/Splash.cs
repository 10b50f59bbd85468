using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Splash screen that moves on to the main menu after 2 seconds.
/// </summary>
public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("loadMainMenu", 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void loadMainMenu(){
		SceneManager.LoadScene ("mainmenu");
	}
}
