/*
 * Adds the efficiency, damage and level result Text fields to the partial MainController.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using UnityEngine.SceneManagement;


public partial class MainController : MonoBehaviour {

	public Text EfficiencyText;
	public Text DamageText;
	public Text LevelText;

}
