/*
 * Plays the splash screen and the main menu through the same text commands, starting from chosen
 * saved prefs. Each test checks which panels and locks show, what gets saved, which scene is
 * active and what the game prints, such as ad requests and OpenURL lines.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	/// <summary>
	/// The menu replaces the splash between 1.9 and 2.1 s after it starts.
	/// </summary>
	[Fact]
	public void SplashLoadsTheMenuAfterTwoSeconds()
	{
		Start("splash");
		Do("wait 1.9");
		Assert.Equal("splash", SceneManager.GetActiveScene().name);
		Do("wait 0.2");
		Assert.Equal("mainmenu", SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// Star keys are zero-based while star groups count from 1, so key 0 drives cartoonStars/1 and
	/// key 14 drives realisticStars/15. A music pref of 1 means off and also mutes the siren. Coins
	/// of -5 are shown and saved as 0, and a later pref change shows within 1 s. Unlocked level 3
	/// enables cartoon buttons up to 3, while the other cities get one level each.
	/// </summary>
	[Fact]
	public void MenuShowsStarsSoundCoinsAndUnlockedLevels()
	{
		Start("mainmenu", ("CARTOONCITYSTARSPREFS0", 2), ("RealisticCITYSTARSPREFS14", 3), ("HelicopterCITYSTARSPREFS3", 1),
			("musicPreferences", 1), ("COINPREFS", -5), ("unlockedLevelNo", 3));
		Do("wait 0.1");
		Assert.Contains("ad: banner", Output.ToString());
		Assert.True(Active("cartoonStars/1/star2"));
		Assert.False(Active("cartoonStars/1/star3"));
		Assert.True(Active("realisticStars/15/star3"));
		Assert.False(Active("helicopterStars/4/star2"));
		Assert.True(Active("musicoff") && !Active("musicon") && Active("soundon") && !Active("soundoff"));
		Assert.True(Get<AudioSource>("backgroundMusic").mute && Get<AudioSource>("siren").mute);
		Assert.Equal("0", Get<Text>("coinsText").text);
		Assert.Equal(0, Pref("COINPREFS"));
		PlayerPrefs.SetInt("COINPREFS", 700);
		Do("wait 1");
		Assert.Equal("700", Get<Text>("coinsText").text);
		Assert.Equal(1, Pref("unlockedLevelNoR"));
		Assert.Equal(1, Pref("unlockedLevelNoH"));
		Assert.True(Get<Button>("cartoonCityLevels/3").enabled && Active("cartoonCityLevels/3/text") && !Active("cartoonCityLevels/3/Lock"));
		Assert.False(Get<Button>("cartoonCityLevels/4").enabled);
		Assert.True(Get<Button>("realisticCityLevels/1").enabled && Get<Button>("helicopterCityLevels/1").enabled);
		Assert.False(Get<Button>("realisticCityLevels/2").enabled);
	}

	/// <summary>
	/// With reloPrefs set, the city screen shows only the helicopter city's lock. The quit lines go
	/// through Host.Run: yes requests quit, and the quit button still takes its click afterwards.
	/// </summary>
	[Fact]
	public void MenuButtonsOpenAndClosePanels()
	{
		Start("mainmenu", ("reloPrefs", 1));
		Do("wait 0.1", "click play");
		Assert.True(!Active("mainMenuPanel") && Active("CitySelectionPanel") && !Active("newcity/Lock") && Active("helicity/Lock"));
		Do("click oldcity");
		Assert.Contains("ad: start", Output.ToString());
		Assert.True(Active("levelSelectionPanelC") && !Active("CitySelectionPanel"));
		Do("click levelselectionpanelcback", "click newcity");
		Assert.True(Active("levelSelectionPanelR"));
		Do("click levelSelectionPanelR/levelselectionpanelrback", "click cityselectionpanelback");
		Assert.True(!Active("levelSelectionPanelR") && Active("mainMenuPanel"));
		Do("click settings");
		Assert.True(Active("settingsPanel") && Active("backGroundImage"));
		Do("click settingsback", "click truckcontrollersettings");
		Assert.True(Active("truckSettingsController") && !Active("settingsPanel"));
		Do("click Csettingsback", "click garage", "click garagepanelback", "click moregames");
		Assert.True(Active("GaragePanel") && Active("mainMenuPanel") && !Active("truckSettingsController"));
		Find("levelLockedDialogue").SetActive(true);
		Do("click lockedlevelok");
		Assert.False(Active("levelLockedDialogue"));
		Find("lockedModeHighCash").SetActive(true);
		Do("click lockedModeHighCash/modelockok", "click quit");
		Assert.True(Active("quitPanel") && !Active("lockedModeHighCash"));
		Do("click quitno", "click quit");
		Host.Run(new StringReader("click quityes\nclick quit\n"));
		Assert.True(Engine.quitRequested);
		Assert.DoesNotContain("quit takes no click", Output.ToString());
	}

	/// <summary>
	/// Both prefs store 1 for off. Each click flips the pref and swaps the visible on and off
	/// buttons, and music off mutes both music and siren.
	/// </summary>
	[Fact]
	public void SoundAndMusicTogglesStoreAndMute()
	{
		Start("mainmenu");
		Do("wait 0.1", "click settings", "click soundon");
		Assert.True(Pref("soundPreferences") == 1 && !Active("soundon") && Active("soundoff"));
		Do("click soundoff");
		Assert.True(Pref("soundPreferences") == 0 && Active("soundon"));
		Do("click musicon");
		Assert.True(Pref("musicPreferences") == 1 && Get<AudioSource>("backgroundMusic").mute && Get<AudioSource>("siren").mute && Active("musicoff"));
		Do("click musicoff");
		Assert.True(Pref("musicPreferences") == 0 && !Get<AudioSource>("backgroundMusic").mute && !Get<AudioSource>("siren").mute && Active("musicon"));
	}

	/// <summary>
	/// A choice saves tilt 1, uibuttons 2 or steering 0, then closes the settings back to the main
	/// menu.
	/// </summary>
	[Fact]
	public void ControlSchemeIsStored()
	{
		Start("mainmenu");
		Do("wait 0.1", "click truckcontrollersettings", "click tilt");
		Assert.True(Pref("vehicleController") == 1 && Active("mainMenuPanel") && !Active("truckSettingsController"));
		Do("click truckcontrollersettings", "click uibuttons");
		Assert.Equal(2, Pref("vehicleController"));
		Do("click truckcontrollersettings", "click steering");
		Assert.Equal(0, Pref("vehicleController"));
	}

	/// <summary>
	/// unmoprefs records the locked mode last tried: 1 for the new city, 2 for the helicopter city.
	/// The reward video asks for an ad without setting it. Here unlockmode closes the high-cash
	/// panel but leaves the new city locked. At 4999 coins the helicopter city offers only the
	/// low-cash panel. At 5000 it can be bought, spending all 5000 and saving heloPrefs 1.
	/// </summary>
	[Fact]
	public void LockedModesAskForAdsOrCoins()
	{
		Start("mainmenu", ("COINPREFS", 4999));
		Do("wait 0.1", "click rewardvideomenu");
		Assert.Equal(0, Pref("unmoprefs"));
		Assert.Contains("ad: rewarded", Output.ToString());
		Do("click play", "click newcity");
		Assert.True(Pref("unmoprefs") == 1 && Active("lockedModeHighCash") && !Active("levelSelectionPanelR"));
		Do("click unlockmode");
		Assert.True(!Active("lockedModeHighCash") && Active("newcity/Lock") && Pref("reloPrefs") == 0);
		Do("click helicity");
		Assert.True(Pref("unmoprefs") == 2 && Active("lockedModePanelLowCash") && !Active("unlockWithCoins"));
		Do("click lockedModePanelLowCash/modelockok");
		PlayerPrefs.SetInt("COINPREFS", 5000);
		Do("click helicity");
		Assert.True(Active("unlockWithCoins") && !Active("lockedModePanelLowCash"));
		Do("click unlockhelimode");
		Assert.True(Pref("COINPREFS") == 0 && Pref("heloPrefs") == 1 && !Active("unlockWithCoins"));
		Assert.True(!Active("helicity/Lock") && Active("helicity/Text"));
		Do("click helicity");
		Assert.True(Active("levelSelectionPanelHeli") && !Active("CitySelectionPanel"));
		Do("click levelSelectionPanelHeli/levelselectionpanelrback");
		Assert.True(!Active("levelSelectionPanelHeli") && Active("CitySelectionPanel"));
	}

	/// <summary>
	/// EscapeURL gives '+' for a space, but the mail line must use %20. The test therefore converts
	/// before searching, and no '+' may remain.
	/// </summary>
	[Fact]
	public void RateAndFeedbackOpenAddresses()
	{
		Start("mainmenu");
		Do("wait 0.1", "click rateus", "click feedback");
		string output = Output.ToString();
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.fire.rescue.truck", output);
		string mail = output.Split('\n').Single(l => l.StartsWith("OpenURL: mailto:"));
		Assert.StartsWith("OpenURL: mailto:feedback@studio.example?subject=FEEDBACK%2FSUGGESTION&body=Please%20Enter%20your%20message%20here", mail);
		Assert.Contains(WWW.EscapeURL("Model: " + SystemInfo.deviceModel).Replace("+", "%20"), mail);
		Assert.Contains(WWW.EscapeURL("OS: " + SystemInfo.operatingSystem).Replace("+", "%20"), mail);
		Assert.DoesNotContain("+", mail);
	}

	/// <summary>
	/// With level 2 unlocked, button 3 takes no click and the menu stays, while button 2 loads
	/// level 2. A realistic level clears helelopreferences, and a helicopter level sets it to 1,
	/// each loading its own scene.
	/// </summary>
	[Fact]
	public void LevelButtonsLoadTheirCity()
	{
		Start("mainmenu", ("unlockedLevelNo", 2), ("reloPrefs", 1), ("heloPrefs", 1));
		Do("wait 0.1", "click play", "click oldcity", "click cartoonCityLevels/3");
		Assert.Contains("cartoonCityLevels/3 takes no click", Output.ToString());
		Assert.Equal("mainmenu", SceneManager.GetActiveScene().name);
		Do("click cartoonCityLevels/2");
		Assert.Equal("cartooncity", SceneManager.GetActiveScene().name);
		Assert.Equal(2, Pref("levelToLoad"));
		Start("mainmenu", ("reloPrefs", 1), ("heloPrefs", 1), ("helelopreferences", 1));
		Do("wait 0.1", "click play", "click newcity", "click realisticCityLevels/1");
		Assert.Equal("realisticcity", SceneManager.GetActiveScene().name);
		Assert.Equal(0, Pref("helelopreferences"));
		Start("mainmenu", ("heloPrefs", 1));
		Do("wait 0.1", "click play", "click helicity", "click helicopterCityLevels/1");
		Assert.Equal("realisticcityheli", SceneManager.GetActiveScene().name);
		Assert.True(Pref("helelopreferences") == 1 && Pref("levelToLoad") == 1);
	}
}
