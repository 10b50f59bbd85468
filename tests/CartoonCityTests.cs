/*
 * Plays the cartoon city scene through text commands and checks what the game's scripts do.
 * StartLevel saves the chosen level as levelToLoad along with any other prefs, starts the scene
 * and lets 0.1 s pass. Each test then sends clicks, held buttons, waits, triggers, collisions,
 * particle hits, touches and moves through Do, and reads object activity, component fields, saved
 * prefs and console output. Timed behaviour is pinned by asserting just before and just after a
 * threshold. Several tests restart in the realistic city to compare its rules with the cartoon
 * city's.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Effects;
using Xunit;
using static Play;

public class CartoonCityTests
{
	/// <summary>
	/// The level number is appended after the caller's prefs. The 0.1 s wait comes before any test
	/// looks for the level clone or its panels.
	/// </summary>
	static void StartLevel(int level, params (string key, int value)[] prefs)
	{
		Start("cartooncity", prefs.Append(("levelToLoad", level)).ToArray());
		Do("wait 0.1");
	}

	/// <summary>
	/// The world forward axis of the object at the path. Tests compare it with a normalized
	/// direction, so a distance under 0.01 means both point almost the same way.
	/// </summary>
	static Vector3 Forward(string path)
	{
		return Find(path).transform.rotation * Vector3.forward;
	}

	/// <summary>
	/// The timer stays empty while the mission message is up, even after 2 s, and reads 58 one
	/// second after messageoff. The help panel is gone about 4.1 s after that click. The failed
	/// panel is still off then and is on at about 60.1 s.
	/// </summary>
	[Fact]
	public void LevelStartsAndItsTimeRunsOut()
	{
		StartLevel(1);
		Assert.NotNull(Find("Level1(Clone)"));
		Assert.Equal("Mission 1: put out the fire", Get<Text>("missionText").text);
		Assert.True(Active("messagePanel"));
		Do("wait 2");
		Assert.Equal("", Get<Text>("levelTimerText").text);
		Do("click messageoff", "wait 1");
		Assert.True(!Active("messagePanel") && Active("touchHelpPanel"));
		Assert.Equal("Time: 58", Get<Text>("levelTimerText").text);
		Do("wait 3.1");
		Assert.Null(Find("touchHelpPanel"));
		Assert.False(Active("levelFailedPanel"));
		Do("wait 56");
		Assert.True(Active("levelFailedPanel"));
	}

	/// <summary>
	/// Water shrinks the fire and makes steam only while the spray is held. The particle amounts
	/// add up to 2.5, and the fire must still have size after 2.4 of them.
	/// </summary>
	[Fact]
	public void WaterPutsOutAFire()
	{
		StartLevel(1);
		Do("click messageoff", "hold spray", "particle Fire Water 0.5");
		Assert.True(Get<EllipsoidParticleEmitter>("SteamParticles").emit);
		float size = Get<ParticleSystem>("FireParticles").startSize;
		Assert.InRange(size, 2.8f, 2.95f);
		Do("release spray", "wait 0.1");
		Assert.False(Get<EllipsoidParticleEmitter>("SteamParticles").emit);
		// A particle collision from the truck, not the water, must leave the fire's size
		// unchanged.
		Engine.Deliver(Find("Fire"), "OnParticleCollision", Find("Truck"));
		Do("wait 0.1");
		Assert.Equal(size, Get<ParticleSystem>("FireParticles").startSize);
		Do("hold spray", "particle Fire Water 1.9");
		Assert.True(Get<ParticleSystem>("FireParticles").startSize > 0);
		// After the spraying ends, Hurdles falls from 1 to 0 between 4.8 and 5.1 s later. The Fire
		// object is removed between 9.9 and 10.2 s after the release.
		Do("particle Fire Water 0.1", "release spray", "wait 4.8");
		Assert.Equal(1, Get<LevelC>("Level1(Clone)").Hurdles);
		Do("wait 0.3");
		Assert.Equal(0, Get<LevelC>("Level1(Clone)").Hurdles);
		Do("wait 4.8");
		Assert.NotNull(Find("Fire"));
		Do("wait 0.3");
		Assert.Null(Find("Fire"));
	}

	/// <summary>
	/// A barrel changes nothing. Two truck entries turn the sprite green but lower Hurdles only
	/// once, to 1, and the realistic city's LevelR keeps the same rule.
	/// </summary>
	[Fact]
	public void ParkingPointCountsThePlayerOnce()
	{
		StartLevel(2);
		Do("trigger ParkingPoint Barrel");
		Assert.Equal(Color.white, Get<SpriteRenderer>("ParkingSprite").color);
		Do("trigger ParkingPoint Truck", "trigger ParkingPoint Truck");
		Assert.Equal(Color.green, Get<SpriteRenderer>("ParkingSprite").color);
		Assert.Equal(1, Get<LevelC>("Level2(Clone)").Hurdles);
		Start("realisticcity", ("levelToLoad", 2));
		Do("wait 0.1", "trigger ParkingPoint Truck", "trigger ParkingPoint Truck");
		Assert.Equal(Color.green, Get<SpriteRenderer>("ParkingSprite").color);
		Assert.Equal(1, Get<LevelR>("Level2(Clone)").Hurdles);
	}

	/// <summary>
	/// The extinguished image shows between 5 and 10 s after release and hides the timer. The
	/// complete panel follows between 10 and 15 s: it unlocks level 3, saves 3 stars under the
	/// zero-based suffix 1 for level 2, and raises coins from 100 to 300.
	/// </summary>
	[Fact]
	public void LastHurdleCompletesTheLevel()
	{
		StartLevel(2, ("unlockedLevelNo", 2), ("COINPREFS", 100));
		Do("click messageoff", "trigger ParkingPoint Truck", "hold spray", "particle Fire Water 3", "release spray", "wait 5");
		Assert.False(Active("fireExtinguishedImage"));
		Do("wait 5");
		Assert.True(Active("fireExtinguishedImage") && !Active("levelTimerText"));
		Assert.True(Get<AudioSource>("fireExtinguishedAudio").isPlaying);
		Assert.InRange(Pref("TIMECALCULATING"), 80, 90);
		Assert.False(Active("levelCompletePanel"));
		Do("wait 5");
		Assert.True(Active("levelCompletePanel") && Active("RataUsPanel"));
		Assert.Equal(3, Pref("unlockedLevelNo"));
		Assert.Equal(3, Pref("CARTOONCITYSTARSPREFS1"));
		Assert.Equal(300, Pref("COINPREFS"));
		Assert.Equal("300", Get<Text>("CoinsText").text);
		Assert.Contains("ad: level pass", Output.ToString());
	}

	/// <summary>
	/// A pause sets timeScale to 0, so over 5 s the timer text holds and the help panel stays; it
	/// goes within 4 s of resume. Next from level 15 saves levelToLoad 1 and loads level 1. Leaving
	/// for the menu from a pause puts timeScale back to 1.
	/// </summary>
	[Fact]
	public void InLevelButtons()
	{
		StartLevel(15);
		Do("click messageoff", "wait 1", "click pause");
		string time = Get<Text>("levelTimerText").text;
		Assert.True(Active("pausePanel") && Time.timeScale == 0);
		Assert.Contains("ad: level pass", Output.ToString());
		Do("wait 5");
		Assert.Equal(time, Get<Text>("levelTimerText").text);
		Assert.NotNull(Find("touchHelpPanel"));
		Do("click resume", "wait 4");
		Assert.True(!Active("pausePanel") && Time.timeScale == 1 && Find("touchHelpPanel") == null);
		Find("RataUsPanel").SetActive(true);
		Do("click raterate");
		Assert.False(Active("RataUsPanel"));
		Assert.Contains("rate us asked for", Output.ToString());
		Find("RataUsPanel").SetActive(true);
		Do("click rateclose");
		Assert.False(Active("RataUsPanel"));
		Find("levelCompletePanel").SetActive(true);
		Do("click next", "wait 0.1");
		Assert.Equal(1, Pref("levelToLoad"));
		Assert.NotNull(Find("Level1(Clone)"));
		Find("levelFailedPanel").SetActive(true);
		Do("click levelFailedPanel/restart", "wait 0.1");
		Assert.True(Find("Level1(Clone)") != null && !Active("levelFailedPanel"));
		Do("click pause", "click pausePanel/mainmenu");
		Assert.Equal("mainmenu", SceneManager.GetActiveScene().name);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// In the cartoon city, a barrel hit, a rock hit and a rock trigger leave the bar at 0.9.
	/// Eighteen rock collisions in all keep the level going, and twenty fail it. In the realistic
	/// city, one collision and one trigger reach 0.75, and the fifth trigger fails the level.
	/// </summary>
	[Fact]
	public void HurdlesDamageTheTruck()
	{
		StartLevel(1);
		Do("collide Truck Barrel", "collide Truck Rock", "trigger Truck Rock", "wait 3");
		Assert.Equal(0.9f, Get<Image>("healthBar").fillAmount, 4);
		Assert.Equal(10, Pref("REMAININGHEALTH"));
		for (int i = 0; i < 17; i++) Do("collide Truck Rock");
		Assert.False(Active("levelFailedPanel"));
		Do("collide Truck Rock", "collide Truck Rock");
		Assert.True(Active("levelFailedPanel"));
		Start("realisticcity", ("levelToLoad", 1));
		Do("wait 0.1", "collide Truck Rock", "trigger Truck Rock");
		Assert.Equal(0.75f, Get<Image>("healthBar").fillAmount, 4);
		Do("trigger Truck Rock", "trigger Truck Rock", "trigger Truck Rock");
		Assert.False(Active("levelFailedPanel"));
		Do("trigger Truck Rock");
		Assert.True(Active("levelFailedPanel"));
	}

	/// <summary>
	/// On level 1 both traffic managers stay off, yet the spawner child moves under the truck
	/// between 4.9 and 5.1 s after the scene starts, counting StartLevel's 0.1 s. Level 3 turns
	/// traffic on and logs it.
	/// </summary>
	[Fact]
	public void TrafficRunsOnlyWhereTheLevelSaysSo()
	{
		StartLevel(1);
		Assert.False(Active("TrafficManager") || Active("ITSManager"));
		Do("wait 4.8");
		Assert.Null(Find("ITSSpawnerChild").transform.parent);
		Do("wait 0.2");
		Assert.Equal("Truck", Find("ITSSpawnerChild").transform.parent.name);
		StartLevel(3);
		Assert.True(Active("TrafficManager") && Active("ITSManager"));
		Assert.Contains("traffic starts", Output.ToString());
		Start("realisticcity", ("levelToLoad", 1));
		Do("wait 0.1");
		Assert.False(Active("TrafficManager") || Active("ITSManager"));
	}

	/// <summary>
	/// Holding up tilts the gun 25 degrees a second: x reads 335 after 1 s and stops at 315 by 3 s.
	/// Holding down goes back 25 degrees to 340 and stops at 359. Angles lie in [0, 360), so these
	/// are small negative tilts.
	/// </summary>
	[Fact]
	public void WaterGunSpraysTiltsAndTurns()
	{
		StartLevel(1);
		Do("hold spray", "wait 0.1");
		Assert.True(Get<EllipsoidParticleEmitter>("Water").emit && !Get<AudioSource>("WaterGunAudio").mute);
		Do("release spray", "wait 0.1");
		Assert.True(!Get<EllipsoidParticleEmitter>("Water").emit && Get<AudioSource>("WaterGunAudio").mute);
		Do("hold up", "wait 1");
		Assert.Equal(335, Find("WaterGun").transform.localEulerAngles.x, 0);
		Do("wait 2");
		Assert.Equal(315, Find("WaterGun").transform.localEulerAngles.x, 1);
		Do("release up", "hold down", "wait 1");
		Assert.Equal(340, Find("WaterGun").transform.localEulerAngles.x, 0);
		Do("wait 2");
		Assert.Equal(359, Find("WaterGun").transform.localEulerAngles.x, 1);
		Do("release down", "touch 100 200 300 200");
		Assert.Equal(0, Find("WaterGunBase").transform.localEulerAngles.y, 3);
		Do("touch 600 200 700 200");
		Assert.Equal(1, Find("WaterGunBase").transform.localEulerAngles.y, 3);
	}

	/// <summary>
	/// Prefs of 1 start the truck with siren and music muted, accelerometer steering and engine
	/// volume 0, and the siren cannot be unmuted while sound is off. The control buttons cycle the
	/// saved scheme 1, 0, 2, 1. With default prefs, the engine limit is 0.51 and the siren toggles.
	/// </summary>
	[Fact]
	public void TruckSettingsFollowSavedValuesAndButtons()
	{
		StartLevel(1, ("soundPreferences", 1), ("musicPreferences", 1), ("vehicleController", 1));
		var car = Get<RCCCarControllerV2>("Truck");
		Assert.True(Get<AudioSource>("Siren").mute && Get<AudioSource>("backgroundMusic").mute);
		Assert.True(car.useAccelerometerForSteer && !car.steeringWheelControl && car.maxEngineSoundVolume == 0);
		Do("click siren");
		Assert.True(Get<AudioSource>("Siren").mute);
		Do("click Tilt");
		Assert.True(Pref("vehicleController") == 0 && car.steeringWheelControl && !Active("Tilt") && Active("handle"));
		Do("click handle");
		Assert.True(Pref("vehicleController") == 2 && !car.steeringWheelControl && !car.useAccelerometerForSteer && Active("move"));
		Do("click move");
		Assert.True(Pref("vehicleController") == 1 && car.useAccelerometerForSteer && Active("Tilt"));
		StartLevel(1);
		Assert.False(Get<AudioSource>("Siren").mute || Get<AudioSource>("backgroundMusic").mute);
		Assert.Equal(0.51f, Get<RCCCarControllerV2>("Truck").maxEngineSoundVolume);
		Do("click siren");
		Assert.True(Get<AudioSource>("Siren").mute);
		Do("click siren");
		Assert.False(Get<AudioSource>("Siren").mute);
	}

	/// <summary>
	/// Each of four clicks parents the camera to the truck at the matching CameraView point, turns
	/// off the follow script and faces the truck. A fifth click turns the script back on.
	/// </summary>
	[Fact]
	public void CameraCyclesThroughFourViews()
	{
		StartLevel(1);
		for (int view = 1; view <= 4; view++)
		{
			Do("click camera", "wait 6");
			Assert.Equal("Truck", Find("MainCamera").transform.parent.name);
			Assert.False(Get<RCCCarCamera>("MainCamera").enabled);
			Assert.True(Vector3.Distance(Find("MainCamera").transform.position, Find("CameraView" + view).transform.position) < 0.01f);
			Vector3 toTruck = (Find("Truck").transform.position - Find("MainCamera").transform.position).normalized;
			Assert.True(Vector3.Distance(Forward("MainCamera"), toTruck) < 0.01f);
		}
		Do("click camera", "wait 0.1");
		Assert.True(Get<RCCCarCamera>("MainCamera").enabled);
	}

	/// <summary>
	/// After the truck is moved, the arrow's forward axis must point at the destination within
	/// 0.01.
	/// </summary>
	[Fact]
	public void ArrowPointsAtTheDestination()
	{
		StartLevel(1);
		Do("move Truck 0 0 -30", "wait 1");
		Vector3 toDestination = (Find("Destination").transform.position - Find("Arrow").transform.position).normalized;
		Assert.True(Vector3.Distance(Forward("Arrow"), toDestination) < 0.01f);
	}

	/// <summary>
	/// A barrel sets nothing off, even after 3 s. The truck spawns the blast, throws itself up
	/// faster than 500 and pushes the barrel toward +x. The bomb goes between 1.9 and 2.1 s later.
	/// </summary>
	[Fact]
	public void BombThrowsThePlayerAndPushesWhatIsNear()
	{
		StartLevel(1);
		Do("trigger Bomb Barrel", "wait 3");
		Assert.True(Find("Bomb") != null && Find("BlastParticles(Clone)") == null);
		Assert.Equal(Vector3.zero, Get<Rigidbody>("Barrel").velocity);
		Do("move Truck 20 0 18", "trigger Bomb Truck");
		Assert.NotNull(Find("BlastParticles(Clone)"));
		Assert.True(Get<Rigidbody>("Truck").velocity.y > 500);
		Assert.True(Get<Rigidbody>("Barrel").velocity.x > 0);
		Do("wait 1.9");
		Assert.NotNull(Find("Bomb"));
		Do("wait 0.2");
		Assert.Null(Find("Bomb"));
	}

	/// <summary>
	/// The boat moves 5 units toward -z each second. A barrel collision spares it, while a rock
	/// collision removes it and a new copy appears exactly at BoatSpawn.
	/// </summary>
	[Fact]
	public void BoatSailsAndRespawnsOnAHurdle()
	{
		StartLevel(1);
		float z = Find("Boat").transform.position.z;
		Do("wait 1");
		Assert.Equal(z - 5, Find("Boat").transform.position.z, 1);
		Do("collide Boat Barrel");
		Assert.NotNull(Find("Boat"));
		Do("collide Boat Rock");
		Assert.Null(Find("Boat"));
		Assert.Equal(Find("BoatSpawn").transform.position, Find("BoatPrefab(Clone)").transform.position);
	}

	/// <summary>
	/// Splitting on the scene-load line counts two loads, the start and the reset. The reset also
	/// brings the mission message back.
	/// </summary>
	[Fact]
	public void ResetButtonReloadsTheScene()
	{
		StartLevel(1);
		Do("click messageoff", "button ResetObject", "wait 0.1");
		Assert.Equal(2, Output.ToString().Split("scene: cartooncity").Length - 1);
		Assert.True(Active("messagePanel"));
	}

	/// <summary>
	/// The light wanders within 0.87 of one unit up, with intensity in [0, 2]. After both
	/// Extinguish calls, the light is off and stays put, and neither flames nor smoke emit.
	/// </summary>
	[Fact]
	public void FireEffectsBurnAndGoOut()
	{
		StartLevel(1);
		Transform light = Find("FireLight").transform;
		Vector3 before = light.localPosition;
		Do("wait 0.5");
		Assert.NotEqual(before, light.localPosition);
		Assert.True(Vector3.Distance(light.localPosition, Vector3.up) < 0.87f);
		Assert.InRange(Get<Light>("FireLight").intensity, 0, 2);
		Assert.Equal(2, Get<ParticleSystem>("Flames").startSize);
		Assert.Equal(1.5f, Get<ParticleSystem>("Flames").startLifetime);
		Assert.True(Get<AudioSource>("Smoke").isPlaying);
		Assert.StartsWith("extinguish", Get<AudioSource>("Smoke").clip.name);
		Get<FireLight>("FireLight").Extinguish();
		Get<ExtinguishableParticleSystem>("FireEffects").Extinguish();
		before = light.localPosition;
		Do("wait 0.5");
		Assert.True(!Get<Light>("FireLight").enabled && before.Equals(light.localPosition));
		Assert.False(Get<ParticleSystem>("Flames").enableEmission || Get<ParticleSystem>("Smoke").enableEmission);
	}
}
