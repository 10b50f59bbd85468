/*
 * Drains the health bar on Hurdle contacts like MainTruckController, but reports failure to
 * RealisticCityMainController; a collision costs 0.05 of the bar and a trigger costs 0.2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MainTruckControllerR : MonoBehaviour {
	private const string remainingHealth = "REMAININGHEALTH";

	public GameObject mainController;
	public Image healthBar;
	public float calculatingHealth;
	public int finalhealth;
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionEnter(Collision C){
		if (C.gameObject.tag == "Hurdle") {
            healthBar.fillAmount = healthBar.fillAmount - 0.05f;
            if (healthBar.fillAmount == 0) {
				mainController.GetComponent<RealisticCityMainController>().showLevelFailedDialogue ();
			}
		}
	}
	void OnTriggerEnter(Collider C){
		if (C.gameObject.tag == "Hurdle") {
			// From a full bar, five trigger hits empty it, against twenty collisions.
			healthBar.fillAmount = healthBar.fillAmount - 0.2f;
			if (healthBar.fillAmount <= 0) {
				mainController.GetComponent<RealisticCityMainController>().showLevelFailedDialogue ();
			}
		}
	}
	void calculatingHealthfunc(){
		// Converts the lost share of the bar to a whole percent, e.g. a fill of 0.5 saves 50.
		calculatingHealth = 1 - healthBar.fillAmount;
		calculatingHealth = calculatingHealth * 100;
		finalhealth = (int)calculatingHealth;
		PlayerPrefs.SetInt (remainingHealth,finalhealth);
	}
}
