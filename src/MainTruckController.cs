/*
 * Lowers the health bar by 0.05 for each collision or trigger with an object tagged Hurdle, and
 * asks the MainController on mainController for the failed dialogue once the bar is empty.
 * Starting three seconds after Start and repeating every three seconds, it saves the lost share of
 * the bar to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MainTruckController : MonoBehaviour {
	private const string remainingHealth = "REMAININGHEALTH";

	public GameObject mainController;
	public Image healthBar;
	public float calculatingHealth;
	public int finalhealth;
	// Use this for initialization
	void Start () {
	InvokeRepeating("calculatingHealthfunc",3,3);	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionEnter(Collision C){
		if (C.gameObject.tag == "Hurdle") {
            healthBar.fillAmount = healthBar.fillAmount - 0.05f;
            if (healthBar.fillAmount == 0) {
				mainController.GetComponent<MainController>().showLevelFailedDialogue ();
			}
		}
	}
	void OnTriggerEnter(Collider C){
		if (C.gameObject.tag == "Hurdle") {
			healthBar.fillAmount = healthBar.fillAmount - 0.05f;
			if (healthBar.fillAmount == 0) {
				mainController.GetComponent<MainController>().showLevelFailedDialogue ();
			}
		}
	}
	void calculatingHealthfunc(){
		// A fill of 0.75 saves 25, so the value is damage taken, not health left.
		calculatingHealth = 1 - healthBar.fillAmount;
		calculatingHealth = calculatingHealth * 100;
		finalhealth = (int)calculatingHealth;
		PlayerPrefs.SetInt (remainingHealth,finalhealth);
	}
}
