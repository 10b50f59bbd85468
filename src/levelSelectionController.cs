/*
 * Reads three saved unlocked-level counts from PlayerPrefs and turns that many level buttons per
 * city into playable ones. A playable button is enabled, its "text" child is shown and its "Lock"
 * child is hidden. Start must run startingFunction before unlockingLevels, because the second uses
 * the counts and button arrays the first fills. Each click handler shows the loading panel, reads
 * the level number from the button's name, saves it under "levelToLoad" and loads that city's
 * scene asynchronously. The two realistic-city handlers also save a flag that separates helicopter
 * play from realistic play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class levelSelectionController : MonoBehaviour 
{
	const string unlockedLevelNo = "unlockedLevelNo";
	const string unlockedLevelNoR = "unlockedLevelNoR";
	const string unlockedLevelNoH = "unlockedLevelNoH";
	const string helicopterLevelLoadPrefs = "helelopreferences";
	const string levelNo ="levelToLoad";
	public GameObject[] locksC;
	public GameObject[] locksR;
	public GameObject loadingPanel;
	public GameObject levelPanelC;
	public GameObject levelPanelR;
	public GameObject cartoonCityLevels;
	public GameObject realisticCityLevels;
	public GameObject helicopterCityLevels;
	Button[] CCL;
	Button[] RCL;
	Button[] HCL;
	public GameObject levelLockedPanel;
	int unlockedLevels;
	int unlockedLevelsR;
	int unlockedLevelsH;

	// Use this for initialization
	void Start () 
	{
		startingFunction ();
		unlockingLevels ();
	}

	// Update is called once per frame
	void Update () 
	{
	}
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so 0 is treated as a first run and raised to
	/// 1; level one of every city is therefore always unlocked.
	/// </summary>
	void startingFunction()
	{
		if (PlayerPrefs.GetInt (unlockedLevelNo) == 0) 
		{
			PlayerPrefs.SetInt (unlockedLevelNo, 1);
		}
		if (PlayerPrefs.GetInt (unlockedLevelNoR) == 0) 
		{
			PlayerPrefs.SetInt (unlockedLevelNoR, 1);
		}
		if (PlayerPrefs.GetInt (unlockedLevelNoH) == 0) 
		{
			PlayerPrefs.SetInt (unlockedLevelNoH, 1);
		}
		unlockedLevels = PlayerPrefs.GetInt (unlockedLevelNo);
		unlockedLevelsR = PlayerPrefs.GetInt (unlockedLevelNoR);
		unlockedLevelsH = PlayerPrefs.GetInt (unlockedLevelNoH);
		// GetComponentsInChildren returns buttons in hierarchy order and skips inactive children,
		// so index 0 must be each city's first level.
		CCL = cartoonCityLevels.gameObject.GetComponentsInChildren<Button>();
		RCL = realisticCityLevels.gameObject.GetComponentsInChildren<Button>();
		HCL = helicopterCityLevels.gameObject.GetComponentsInChildren<Button>();
	}
	void unlockingLevels()
	{
		int x;
		// With unlockedLevels = 3, buttons CCL[0], CCL[1] and CCL[2] are unlocked. A saved count
		// larger than the number of buttons makes the index run out of range.
		for(x = 0 ; x < unlockedLevels ; x++)
		{
			CCL[x].gameObject.GetComponent<Button>().enabled = true;
			CCL[x].gameObject.transform.FindChild("text").gameObject.SetActive(true);
			CCL[x].gameObject.transform.FindChild("Lock").gameObject.SetActive(false);
		}
		for(x = 0 ; x < unlockedLevelsR ; x++)
		{
			RCL[x].gameObject.GetComponent<Button>().enabled = true;
			RCL[x].gameObject.transform.FindChild("text").gameObject.SetActive(true);
			RCL[x].gameObject.transform.FindChild("Lock").gameObject.SetActive(false);
		}
		for(x = 0 ; x < unlockedLevelsH ; x++)
		{
			HCL[x].gameObject.GetComponent<Button>().enabled = true;
			HCL[x].gameObject.transform.FindChild("text").gameObject.SetActive(true);
			HCL[x].gameObject.transform.FindChild("Lock").gameObject.SetActive(false);
		}
	}
	public void cartoonCityLevelsButtonClick(Button B)
	{
		loadingPanel.SetActive (true);
		// Convert.ToInt32 throws FormatException unless the button's name is a number such as "4".
		int i = System.Convert.ToInt32 (B.name);
		PlayerPrefs.SetInt (levelNo, i);
		SceneManager.LoadSceneAsync("cartooncity");
	}
	public void realisticCityLevelsButtonClick(Button B)
	{
		// 0 here and 1 in the helicopter handler let the shared realistic-city level loading tell
		// the two modes apart.
		PlayerPrefs.SetInt (helicopterLevelLoadPrefs, 0);
		loadingPanel.SetActive (true);
		int i = System.Convert.ToInt32 (B.name);
		PlayerPrefs.SetInt (levelNo, i);
		SceneManager.LoadSceneAsync("realisticcity");

	}
	public void helicopterCityLevelsButtonClick(Button B)
	{
		PlayerPrefs.SetInt (helicopterLevelLoadPrefs, 1);
		loadingPanel.SetActive (true);
		int i = System.Convert.ToInt32 (B.name);
		PlayerPrefs.SetInt (levelNo, i);
		SceneManager.LoadSceneAsync("realisticcityheli");

	}
}
