// The scenes, built from the project's own components and wired as their fields and lookups expect.
// Engine scenes are not part of this project: these hold only the objects the scripts need. Missing
// art is a blank placeholder: no textures, and sounds are empty clips.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Effects;

static class Scenes
{
	public static void Build(string scene)
	{
		switch (scene)
		{
			case "splash": O("Splash").AddComponent<Splash>(); break;
			case "mainmenu": MainMenu(); break;
			case "cartooncity": CartoonCity(); break;
			case "realisticcity": RealisticCity(false); break;
			case "realisticcityheli": RealisticCity(true); break;
			default: Debug.LogError("no scene " + scene); break;
		}
	}

	static GameObject O(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		go.SetActive(active);
		return go;
	}

	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static T C<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return O(name, parent, active).AddComponent<T>();
	}

	static Button Btn(string name, GameObject parent, Action<Button> click, bool active = true)
	{
		Button b = C<Button>(name, parent, active);
		b.onClick = () => click(b);
		return b;
	}

	static GameObject Audio(string name, GameObject parent = null)
	{
		GameObject go = O(name, parent);
		go.AddComponent<AudioSource>().clip = new AudioClip { name = name };
		return go;
	}

	static GameObject Ads()
	{
		GameObject ads = O("Ads");
		ads.AddComponent<Demo>();
		return ads;
	}

	/// <summary>A hold button: while pressed, it sends the message to the target every frame.</summary>
	static void Hold<T>(string name, GameObject parent, GameObject target, string message) where T : Component, new()
	{
		dynamic b = C<T>(name, parent);
		b.ref_Class = target;
		b.ref_FunctionName = message;
	}

	static void MainMenu()
	{
		GameObject controller = O("MenuController");
		var m = controller.AddComponent<mainMenuController>();
		var levels = controller.AddComponent<levelSelectionController>();
		Action<Button> click = m.MainMenuButtonClick;
		m.addsGameObject = Ads();
		m.backgroundMusicGameObject = Audio("backgroundMusic");
		m.sirenGameObject = Audio("siren");
		GameObject canvas = O("Canvas");
		m.backGroundImage = O("backGroundImage", canvas, false);
		GameObject main = m.mainMenuPanel = O("mainMenuPanel", canvas);
		m.coinsText = C<Text>("coinsText", main).gameObject;
		foreach (string name in new[] { "play", "settings", "quit", "truckcontrollersettings", "garage", "moregames", "rateus", "feedback", "rewardvideomenu" })
			Btn(name, main, click);
		GameObject city = m.CitySelectionPanel = O("CitySelectionPanel", canvas, false);
		Btn("oldcity", city, click);
		m.realisticCityButton = LockedButton("newcity", city, click, "Text");
		m.helicopterCityButton = LockedButton("helicity", city, click, "Text");
		Btn("cityselectionpanelback", city, click);
		GameObject settings = m.settingsPanel = O("settingsPanel", canvas, false);
		m.soundon = Btn("soundon", settings, click).gameObject;
		m.soundoff = Btn("soundoff", settings, click).gameObject;
		m.musicon = Btn("musicon", settings, click).gameObject;
		m.musicoff = Btn("musicoff", settings, click).gameObject;
		Btn("settingsback", settings, click);
		m.quitPanel = Panel("quitPanel", canvas, click, "quityes", "quitno");
		m.truckSettingsController = Panel("truckSettingsController", canvas, click, "steering", "tilt", "uibuttons", "Csettingsback");
		m.GaragePanel = Panel("GaragePanel", canvas, m.GarageButtonClick, "garagepanelback");
		m.lockedModeHighCash = Panel("lockedModeHighCash", canvas, click, "unlockmode", "modelockok");
		m.lockedModePanelLowCash = Panel("lockedModePanelLowCash", canvas, click, "modelockok");
		m.unlockWithCoins = Panel("unlockWithCoins", canvas, click, "unlockhelimode");
		m.levelLockedDialogue = levels.levelLockedPanel = Panel("levelLockedDialogue", canvas, click, "lockedlevelok");
		levels.loadingPanel = O("loadingPanel", canvas, false);
		m.levelSelectionPanelC = levels.levelPanelC = Panel("levelSelectionPanelC", canvas, click, "levelselectionpanelcback");
		m.levelSelectionPanelR = levels.levelPanelR = Panel("levelSelectionPanelR", canvas, click, "levelselectionpanelrback");
		m.levelSelectionPanelH = O("levelSelectionPanelH", canvas, false);
		m.levelSelectionPanelHeli = Panel("levelSelectionPanelHeli", canvas, click, "levelselectionpanelrback");
		levels.cartoonCityLevels = LevelButtons("cartoonCityLevels", m.levelSelectionPanelC, 15, levels.cartoonCityLevelsButtonClick);
		levels.realisticCityLevels = LevelButtons("realisticCityLevels", m.levelSelectionPanelR, 10, levels.realisticCityLevelsButtonClick);
		levels.helicopterCityLevels = LevelButtons("helicopterCityLevels", m.levelSelectionPanelHeli, 5, levels.helicopterCityLevelsButtonClick);
		levels.locksC = levels.locksR = new GameObject[0];
		m.ref_Levels = Stars("cartoonStars", m.levelSelectionPanelC);
		m.ref_Levels_Realistic = Stars("realisticStars", m.levelSelectionPanelR);
		m.ref_Levels_Helicopter = Stars("helicopterStars", m.levelSelectionPanelHeli);
	}

	static GameObject Panel(string name, GameObject parent, Action<Button> click, params string[] buttons)
	{
		GameObject panel = O(name, parent, false);
		foreach (string button in buttons) Btn(button, panel, click);
		return panel;
	}

	/// <summary>A button shown locked: its child "Lock" on, its child for the text off.</summary>
	static Button LockedButton(string name, GameObject parent, Action<Button> click, string textChild)
	{
		Button b = Btn(name, parent, click);
		O(textChild, b.gameObject, false);
		O("Lock", b.gameObject);
		return b;
	}

	/// <summary>Level buttons named "1", "2", ..., all disabled and locked until the controller unlocks them.</summary>
	static GameObject LevelButtons(string name, GameObject panel, int count, Action<Button> click)
	{
		GameObject container = O(name, panel);
		for (int i = 1; i <= count; i++) LockedButton(i.ToString(), container, click, "text").enabled = false;
		return container;
	}

	/// <summary>The 15 star slots of a mode, each a StarProgress with 3 stars off.</summary>
	static GameObject[] Stars(string name, GameObject panel)
	{
		GameObject container = O(name, panel);
		var slots = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			slots[i] = O((i + 1).ToString(), container);
			slots[i].AddComponent<StarProgress>().ref_Stars = new[] { O("star1", slots[i], false), O("star2", slots[i], false), O("star3", slots[i], false) };
		}
		return slots;
	}

	/// <summary>The level controller's panels, texts, buttons, audio and level prefabs, and the traffic managers, shared by every city.</summary>
	static GameObject LevelScene(dynamic mc, GameObject[] levels, Action<Button> click)
	{
		O("TrafficManager", null, true, "TrafficManager").AddComponent<TSTrafficSpawner>();
		O("ITSManager", null, true, "ITSManager");
		mc.addsGameObject = Ads();
		mc.fireExtinguishedAudioGameObject = Audio("fireExtinguishedAudio");
		Audio("backgroundMusic");
		At(O("Rock", null, true, "Hurdle"), -40, 0, 40).AddComponent<Collider>();
		GameObject canvas = O("Canvas");
		GameObject hud = O("hud", canvas);
		mc.levelTimerText = C<Text>("levelTimerText", hud);
		Btn("pause", hud, click);
		mc.fireExtinguishedImage = O("fireExtinguishedImage", canvas, false);
		mc.touchHelpPanel = O("touchHelpPanel", canvas, false);
		GameObject message = O("messagePanel", canvas, false);
		mc.messagePanel = message;
		mc.missionText = C<Text>("missionText", message);
		Btn("messageoff", message, click);
		mc.pausePanel = Panel("pausePanel", canvas, click, "resume", "restart", "mainmenu");
		GameObject complete = Panel("levelCompletePanel", canvas, click, "next", "mainmenu");
		mc.levelCompletePanel = complete;
		mc.CoinsText = C<Text>("CoinsText", complete);
		mc.levelFailedPanel = Panel("levelFailedPanel", canvas, click, "restart", "mainmenu");
		mc.loadingPanel = O("loadingPanel", canvas, false);
		mc.Levels = levels;
		var names = new string[levels.Length];
		var timers = new float[levels.Length];
		for (int i = 0; i < levels.Length; i++)
		{
			names[i] = "Mission " + (i + 1) + ": put out the fire" + (i % 2 == 1 ? " and park at the marked point" : "");
			timers[i] = 60 + 10 * i;
		}
		mc.missionsName = names;
		mc.levelsTimers = timers;
		return canvas;
	}

	/// <summary>
	/// Level prefabs: one fire each, and on every second level a parking point too; Hurdles counts
	/// them. Traffic runs on every third level.
	/// </summary>
	static GameObject[] Levels<TLevel, TFire, TParking>(int count, Action<dynamic, int> setup)
		where TLevel : Component, new() where TFire : Component, new() where TParking : Component, new()
	{
		var levels = new GameObject[count];
		for (int i = 1; i <= count; i++)
		{
			GameObject level = levels[i - 1] = O("Level" + i);
			dynamic lc = level.AddComponent<TLevel>();
			lc.trafficOn = i % 3 == 0;
			lc.Hurdles = i % 2 == 0 ? 2 : 1;
			GameObject fireObject = At(O("Fire", level), 10 * i, 0, 40);
			dynamic fire = fireObject.AddComponent<TFire>();
			fire.SteamParticles = C<EllipsoidParticleEmitter>("SteamParticles", fireObject).gameObject;
			GameObject particles = C<ParticleSystem>("FireParticles", fireObject).gameObject;
			particles.GetComponent<ParticleSystem>().startSize = 3;
			fire.FireParticles = particles;
			fire.FireSprite = C<SpriteRenderer>("FireSprite", fireObject).gameObject;
			if (i % 2 == 0)
			{
				GameObject parking = At(O("ParkingPoint", level), -10 * i, 0, 20);
				parking.AddComponent<Collider>();
				dynamic point = parking.AddComponent<TParking>();
				point.parkingSprite = C<SpriteRenderer>("ParkingSprite", parking).gameObject;
			}
			setup(lc, i);
			Engine.Prefab(level);
		}
		return levels;
	}

	/// <summary>A water gun: the base turns, the gun tilts and the water particles are tagged Water.</summary>
	static GameObject WaterGun(string name, GameObject parent, string water)
	{
		GameObject gunBase = O(name, parent);
		var control = gunBase.AddComponent<WaterGunBaseControl>();
		control.waterGun = O(name.Replace("Base", ""), gunBase);
		control.waterParticles = O(water, control.waterGun, true, "Water");
		control.waterParticles.AddComponent<EllipsoidParticleEmitter>();
		control.watergunAudioGameObject = Audio(name.Replace("Base", "Audio"), gunBase);
		return gunBase;
	}

	static GameObject Vehicle(string name, GameObject parent)
	{
		GameObject vehicle = O(name, parent, true, "Player");
		vehicle.AddComponent<Collider>();
		vehicle.AddComponent<Rigidbody>();
		return vehicle;
	}

	static void CartoonCity()
	{
		var mc = O("MainController", null, true, "mainController").AddComponent<MainController>();
		GameObject canvas = LevelScene(mc, Levels<LevelC, Fire, parkingpoint>(15, (level, i) => { }), mc.GamePlayButtonClick);
		mc.RataUsPanel = Panel("RataUsPanel", canvas, mc.GamePlayButtonClick, "raterate", "rateclose");
		GameObject truck = Vehicle("Truck", null);
		var health = truck.AddComponent<MainTruckController>();
		health.mainController = mc.gameObject;
		health.healthBar = C<Image>("healthBar", canvas);
		truck.AddComponent<RCCCarControllerV2>();
		var ui = truck.AddComponent<TruckUiController>();
		ui.backgroundAudioGameObject = GameObject.Find("backgroundMusic");
		ui.TruckSirenGameObject = Audio("Siren", truck);
		Action<Button> steering = ui.controllerButtonClick;
		ui.tiltButton = Btn("Tilt", canvas, steering).gameObject;
		ui.steeringButton = Btn("handle", canvas, steering, false).gameObject;
		ui.moveButton = Btn("move", canvas, steering, false).gameObject;
		Btn("siren", canvas, b => ui.SirenButtonClick());
		GameObject gun = WaterGun("WaterGunBase", truck, "Water");
		Hold<PressStates>("spray", canvas, gun, "DropWaterOn");
		Hold<PressStates>("up", canvas, gun, "up");
		Hold<PressStates>("down", canvas, gun, "down");
		GameObject camera = O("MainCamera");
		camera.AddComponent<RCCCarCamera>();
		var views = camera.AddComponent<CameraController>();
		views.PlayerTruck = truck;
		views.playerCamera = camera;
		views.positions = new[] { At(O("CameraView1", truck), 0, 4, -10), At(O("CameraView2", truck), 8, 4, 0), At(O("CameraView3", truck), -8, 4, 0), At(O("CameraView4", truck), 0, 12, 2) };
		Btn("camera", canvas, b => views.cameraButtonClick());
		O("Arrow", truck).AddComponent<ArrowScript>();
		At(O("Destination", null, true, "AD"), 50, 0, 50);
		GameObject bomb = At(O("Bomb"), 20, 0, 20);
		bomb.AddComponent<Collider>();
		var blast = bomb.AddComponent<Blast>();
		blast.blastParticles = C<ParticleSystem>("BlastParticles").gameObject;
		Engine.Prefab(blast.blastParticles);
		blast.destroyme = 2;
		blast.radius = 10;
		blast.power = 1000;
		blast.upForce = 2;
		At(O("Barrel"), 24, 0, 20).AddComponent<Rigidbody>().gameObject.AddComponent<Collider>();
		GameObject spawn = At(O("BoatSpawn"), -40, 0, 80);
		GameObject boatPrefab = Boat("BoatPrefab", spawn);
		Engine.Prefab(boatPrefab);
		Boat("Boat", spawn).GetComponent<BoatScripts>().boatToInstanciate = boatPrefab;
		O("ITSSpawnerChild").AddComponent<ITSSpawnerChild>();
		GameObject reset = O("ForcedReset");
		reset.AddComponent<GUITexture>();
		reset.AddComponent<ForcedReset>();
		FireEffects();
	}

	static GameObject Boat(string name, GameObject spawn)
	{
		GameObject boat = At(O(name), spawn.transform.position.x, 0, spawn.transform.position.z);
		boat.AddComponent<Collider>();
		var script = boat.AddComponent<BoatScripts>();
		script.boatToInstanciate = boat;
		script.pointToInstanciate = spawn;
		return boat;
	}

	static void FireEffects()
	{
		GameObject effects = At(O("FireEffects"), 30, 0, 60);
		effects.AddComponent<ParticleSystemMultiplier>().multiplier = 2;
		effects.AddComponent<ExtinguishableParticleSystem>();
		C<ParticleSystem>("Flames", effects);
		GameObject smoke = C<ParticleSystem>("Smoke", effects).gameObject;
		smoke.AddComponent<AudioSource>();
		smoke.AddComponent<SmokeParticles>().extinguishSounds = new[] { new AudioClip { name = "extinguish1" }, new AudioClip { name = "extinguish2" } };
		GameObject light = O("FireLight", effects);
		light.AddComponent<Light>();
		light.AddComponent<FireLight>();
	}

	static void RealisticCity(bool helicopter)
	{
		var mc = O("MainController", null, true, "mainController").AddComponent<RealisticCityMainController>();
		var day = new Material("DaySkyBox");
		var night = new Material("NightSkyBox");
		GameObject canvas = LevelScene(mc, Levels<LevelR, Fire1, parkingpointR>(helicopter ? 5 : 10, (level, i) =>
		{
			level.TruckMission = !helicopter;
			level.HelicopterMission = helicopter;
			level.Night = i % 2 == 0;
			level.DaySkyBox = day;
			level.NightSkyBox = night;
		}), mc.GamePlayButtonClick);
		var city = mc.gameObject.AddComponent<RealisticCityController>();
		city.TruckSpawner = O("TruckSpawner", null, false);
		GameObject truck = Vehicle("Truck", city.TruckSpawner);
		var health = truck.AddComponent<MainTruckControllerR>();
		health.mainController = mc.gameObject;
		health.healthBar = C<Image>("healthBar", canvas);
		truck.AddComponent<RCCCarControllerV2>();
		city.fireTruckWaterHosePosition = At(O("TruckHosePosition", truck), 0, 3, 1);
		city.FireHose = WaterGun("FireHoseBase", truck, "Water");
		city.FireHose.SetActive(false);
		city.TouchCanvas = O("TouchCanvas", canvas, false);
		Hold<PressStates>("spray", city.TouchCanvas, city.FireHose, "DropWaterOn");
		Hold<PressStates>("up", city.TouchCanvas, city.FireHose, "up");
		Hold<PressStates>("down", city.TouchCanvas, city.FireHose, "down");
		GameObject truckButtons = O("TruckButtons", canvas);
		Btn("truckHose", truckButtons, b => city.TruckFireHosebuttonClick());
		city.truckButtons = new[] { truckButtons };
		city.HeliCopterSpawner = O("HeliCopterSpawner", null, false);
		GameObject heli = city.helicopterGameObject = At(Vehicle("Helicopter", city.HeliCopterSpawner), 0, 30, 0);
		city.heliCopterWaterHosePosition = At(O("HeliHosePosition", heli), 0, 28, 2);
		city.heliCopterMainCameraParent = O("HeliCameraParent", heli);
		city.heliCopterMainCameraFollowingPosition = At(O("HeliFollowPoint", city.heliCopterMainCameraParent), 0, 35, -12);
		GameObject heliGun = WaterGun("HeliWaterGunBase", heli, "HeliWater");
		GameObject heliButtons = O("HeliButtons", canvas);
		Hold<HelicopterButtonsControl>("heliSpray", heliButtons, heliGun, "DropWaterOn");
		Hold<HelicopterButtonsControl>("heliUp", heliButtons, heliGun, "up");
		Hold<HelicopterButtonsControl>("heliDown", heliButtons, heliGun, "down");
		Btn("heliHose", heliButtons, b => city.HeliCopterFireHosebuttonClick());
		city.heliCopterButtons = new[] { heliButtons };
		city.mainCamera = O("MainCamera");
		city.mainCamera.AddComponent<RCCCarCamera>();
	}
}
