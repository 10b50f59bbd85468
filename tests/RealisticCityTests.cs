/*
 * Checks the realistic-city scenes by starting them with chosen saved ints and driving them
 * through the program's own commands. The tests cover which spawner, button set and skybox a level
 * and the helicopter pref select, how finishing a truck level records unlock, stars and coins, and
 * how the hose buttons move the main camera into and out of hose views. A test can call Start
 * again partway through, which loads the other scene with a fresh prefs file.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class RealisticCityTests
{
	[Fact]
	public void MissionPicksTruckOrHelicopterAndSky()
	{
		Start("realisticcity", ("levelToLoad", 2));
		Do("wait 0.1");
		Assert.Equal("NightSkyBox", RenderSettings.skybox.name);
		Assert.True(Active("TruckSpawner") && !Active("HeliCopterSpawner") && !Active("HeliButtons") && Active("TruckButtons"));
		// Second run: the helicopter scene with helelopreferences 1 and level 1, expected to give
		// the day sky, hide every truck control and put the camera under HeliCameraParent.
		Start("realisticcityheli", ("levelToLoad", 1), ("helelopreferences", 1));
		Do("wait 0.1");
		Assert.Equal("DaySkyBox", RenderSettings.skybox.name);
		Assert.True(Active("HeliCopterSpawner") && !Active("TruckSpawner") && !Active("TruckButtons") && !Active("TouchCanvas") && !Active("FireHoseBase"));
		Transform camera = Find("MainCamera").transform;
		Assert.Equal("HeliCameraParent", camera.parent.name);
		Assert.Equal(Find("HeliFollowPoint").transform.position, camera.position);
		Assert.True(Get<RCCCarCamera>("MainCamera").enabled);
	}

	[Fact]
	public void TruckLevelCompletes()
	{
		Start("realisticcity", ("levelToLoad", 1), ("unlockedLevelNoR", 1), ("helelopreferences", 0));
		// The message is dismissed and the truck hose view entered before spraying; the later
		// split into wait 14 and wait 1 pins the completion panel between those two times.
		Do("wait 0.1", "click messageoff", "click truckHose", "hold spray", "particle Fire Water 3", "release spray", "wait 14");
		Assert.False(Active("levelCompletePanel"));
		Do("wait 1");
		Assert.True(Active("levelCompletePanel"));
		// Level 1 unlocks level 2, its stars land in index 0 of the star key, and coins go from
		// none to 200.
		Assert.True(Pref("unlockedLevelNoR") == 2 && Pref("RealisticCITYSTARSPREFS0") == 3 && Pref("COINPREFS") == 200);
		Assert.Equal("200", Get<Text>("CoinsText").text);
		Do("click next", "wait 0.1");
		Assert.NotNull(Find("Level2(Clone)"));
	}

	[Fact]
	public void HoseViewsMoveTheCamera()
	{
		Start("realisticcity", ("levelToLoad", 1));
		Do("wait 0.1", "click truckHose");
		Transform camera = Find("MainCamera").transform;
		Assert.Equal("TruckHosePosition", camera.parent.name);
		Assert.Equal(Find("TruckHosePosition").transform.position, camera.position);
		Assert.True(Active("FireHoseBase") && Active("TouchCanvas") && !Get<RCCCarCamera>("MainCamera").enabled);
		// A second click on the truck hose leaves the view: the camera is unparented and the
		// follow camera runs again, while TouchCanvas stays on.
		Do("click truckHose");
		Assert.True(camera.parent == null && !Active("FireHoseBase") && Active("TouchCanvas") && Get<RCCCarCamera>("MainCamera").enabled);
		Start("realisticcityheli", ("levelToLoad", 1), ("helelopreferences", 1));
		Do("wait 0.1", "click heliHose");
		camera = Find("MainCamera").transform;
		Assert.True(Get<Rigidbody>("Helicopter").isKinematic && !Get<RCCCarCamera>("MainCamera").enabled);
		Assert.Equal(Find("HeliHosePosition").transform.position, camera.position);
		Assert.True(Active("FireHoseBase") && Active("TouchCanvas"));
		// Holding and releasing heliSpray switches the HeliWater emitter, with a short wait so a
		// frame runs before each check.
		Do("hold heliSpray", "wait 0.1");
		Assert.True(Get<EllipsoidParticleEmitter>("HeliWater").emit);
		Do("release heliSpray", "wait 0.1");
		Assert.False(Get<EllipsoidParticleEmitter>("HeliWater").emit);
		// Leaving the heli hose view restores physics, the follow camera and the follow point.
		Do("click heliHose");
		Assert.True(!Get<Rigidbody>("Helicopter").isKinematic && Get<RCCCarCamera>("MainCamera").enabled);
		Assert.Equal(Find("HeliFollowPoint").transform.position, camera.position);
		Assert.Equal("HeliCameraParent", camera.parent.name);
	}
}
