/*
 * Checks three level rules shared by the cartoon, truck and helicopter scenes: stars from the
 * saved TIMECALCULATING percent, unlocking the next level, and where next leads. Complete starts a
 * scene at a level and sends showlevelCompleteDialogue to MainController directly instead of
 * playing. Next forces the complete panel open, clicks next and returns the saved levelToLoad.
 */
using Xunit;
using static Play;

public class RuleTests
{
	static void Complete(string scene, int level, int percent, params (string key, int value)[] prefs)
	{
		// The given prefs come first, then level, percent and helelopreferences, which is 1 only
		// for the helicopter scene.
		Start(scene, prefs.Append(("levelToLoad", level)).Append(("TIMECALCULATING", percent)).Append(("helelopreferences", scene == "realisticcityheli" ? 1 : 0)).ToArray());
		Do("wait 0.1");
		Find("MainController").SendMessage("showlevelCompleteDialogue");
	}

	static int Next(string scene, int level)
	{
		Start(scene, ("levelToLoad", level), ("helelopreferences", scene == "realisticcityheli" ? 1 : 0));
		Do("wait 0.1");
		Find("levelCompletePanel").SetActive(true);
		Do("click next");
		return Pref("levelToLoad");
	}

	[Fact]
	public void StarsFollowThePercentOfTimeLeft()
	{
		// Bounds: 50 gives 3 stars, 49 and 30 give 2, 29 gives 1; the key index is level minus
		// one, so realistic level 2 writes RealisticCITYSTARSPREFS1.
		foreach ((int percent, int stars) in new[] { (50, 3), (49, 2), (30, 2), (29, 1) })
		{
			Complete("cartooncity", 1, percent);
			Assert.Equal(stars, Pref("CARTOONCITYSTARSPREFS0"));
			Complete("realisticcity", 2, percent);
			Assert.Equal(stars, Pref("RealisticCITYSTARSPREFS1"));
			Complete("realisticcityheli", 3, percent);
			Assert.Equal(stars, Pref("HelicopterCITYSTARSPREFS2"));
		}
	}

	[Fact]
	public void OnlyTheHighestLevelUnlocksTheNextOnceAVisitUpToTheLastLevel()
	{
		Complete("cartooncity", 1, 50, ("unlockedLevelNo", 3));
		Assert.Equal(3, Pref("unlockedLevelNo"));
		// Finishing the highest unlocked level twice in one visit raises the unlock from 3 to 4
		// only once, while coins reach 400.
		Complete("cartooncity", 3, 50, ("unlockedLevelNo", 3));
		Find("MainController").SendMessage("showlevelCompleteDialogue");
		Assert.True(Pref("unlockedLevelNo") == 4 && Pref("COINPREFS") == 400);
		Complete("cartooncity", 15, 50, ("unlockedLevelNo", 15));
		Assert.Equal(15, Pref("unlockedLevelNo"));
		Complete("realisticcity", 1, 50, ("unlockedLevelNoR", 2));
		Assert.Equal(2, Pref("unlockedLevelNoR"));
		Complete("realisticcity", 2, 50, ("unlockedLevelNoR", 2));
		Find("MainController").SendMessage("showlevelCompleteDialogue");
		Assert.Equal(3, Pref("unlockedLevelNoR"));
		Complete("realisticcity", 10, 50, ("unlockedLevelNoR", 10));
		Assert.Equal(10, Pref("unlockedLevelNoR"));
		Complete("realisticcityheli", 1, 50, ("unlockedLevelNoH", 2));
		Assert.Equal(2, Pref("unlockedLevelNoH"));
		Complete("realisticcityheli", 2, 50, ("unlockedLevelNoH", 2));
		Find("MainController").SendMessage("showlevelCompleteDialogue");
		// A helicopter completion leaves unlockedLevelNoR at 0.
		Assert.True(Pref("unlockedLevelNoH") == 3 && Pref("unlockedLevelNoR") == 0);
		Complete("realisticcityheli", 5, 50, ("unlockedLevelNoH", 5));
		Assert.Equal(5, Pref("unlockedLevelNoH"));
	}

	[Fact]
	public void NextWrapsAfterTheLastLevelOfEachTrack()
	{
		// Each step goes to the following level, except the last truck and helicopter levels (10
		// and 5), which go back to 1.
		Assert.Equal(15, Next("cartooncity", 14));
		Assert.Equal(10, Next("realisticcity", 9));
		Assert.Equal(1, Next("realisticcity", 10));
		Assert.Equal(5, Next("realisticcityheli", 4));
		Assert.Equal(1, Next("realisticcityheli", 5));
	}
}
