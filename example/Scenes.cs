/*
 * Lays out every scene in code. The static constructor lists MainMenu and thirty level names with
 * SceneManager. All levels share one Level layout, so they get the same objects and differ only in
 * name and build index. Open asks for a load and runs a frame, in which Engine destroys the old
 * objects and calls the layout. MainMenu fills MenuManager's fields. Level builds the race UI,
 * four trucks, a steering wheel, triggers along the z axis, the crash ground and a camera.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: the scenes that the engine would load from files, laid out in code and listed in
/// build order (MainMenu, then ten grass, ten desert and ten snow levels). Sprites and clips are
/// blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Build indices follow the adding order: MainMenu is 0, GrassLevel1..10 are 1..10, DesertLevel
	/// 11..20 and SnowLevel 21..30, so SnowLevel2 is 22.
	/// </summary>
	static Scenes()
	{
		SceneManager.AddToBuild("MainMenu", MainMenu);
		foreach (var theme in new[] { "Grass", "Desert", "Snow" })
			for (int n = 1; n <= 10; n++)
				SceneManager.AddToBuild(theme + "Level" + n, Level);
	}

	// Loads the scene and runs its first frame.
	public static void Open(string name)
	{
		// This only records the index. The Frame that follows runs Engine.Load first, so the new
		// scene is built, awoken and started when Open returns. A name not on the list logs an
		// error and leaves the old scene in place.
		SceneManager.LoadSceneAsync(name);
		Engine.Frame();
	}

	/// <summary>
	/// Tag and parent are set before SetActive, so activeInHierarchy already counts the parent.
	/// Find and FindWithTag search in creation order, so the first of two equal names wins. An
	/// object made inactive gets no Awake until it is activated.
	/// </summary>
	static GameObject New(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var gameObject = new GameObject(name) { tag = tag };
		if (parent)
			gameObject.transform.parent = parent.transform;
		gameObject.SetActive(active);
		return gameObject;
	}

	static T New<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return New(name, parent, active).AddComponent<T>();
	}

	static GameObject Screen(string name, bool active = false)
	{
		var screen = New(name, null, active);
		screen.AddComponent<Animation>();
		return screen;
	}

	/// <summary>
	/// Index i holds LockLevel(i+2): level 1 has no lock, so index 0 is level 2 and index 8 is
	/// level 10.
	/// </summary>
	static GameObject[] LockImages(GameObject levelScreen)
	{
		var lockImages = new GameObject[9];
		for (int i = 0; i < lockImages.Length; i++)
			lockImages[i] = New<Image>("LockLevel" + (i + 2), levelScreen).gameObject;
		return lockImages;
	}

	static void MainMenu()
	{
		var menu = New<MenuManager>("MenuManager");
		// The showroom test expects the ground to have turned about 20 degrees after one second.
		menu.Speed = 20;
		menu.ground = New("Ground");
		menu.Trucks = new GameObject[4];
		for (int i = 0; i < menu.Trucks.Length; i++)
			menu.Trucks[i] = New("Truck" + (i + 1), menu.ground, i == 0);
		menu.resetPosition = New("ResetPosition");
		menu.startScreen = Screen("StartScreen", true);
		menu.carSelectionScreen = Screen("CarSelectionScreen");
		menu.lockImage = New<Image>("LockImage", menu.carSelectionScreen).gameObject;
		menu.playButton = New<Button>("PlayButton", menu.carSelectionScreen).gameObject;
		menu.priceText = New<Text>("PriceText", menu.carSelectionScreen);
		menu.gameCoinsText = New<Text>("GameCoinsText");
		menu.modeScreen = Screen("ModeScreen");
		menu.levelScreen = Screen("LevelScreenGrass");
		menu.levelScreenDesert = Screen("LevelScreenDesert");
		menu.levelScreenSnow = Screen("LevelScreenSnow");
		menu.levelLoclImagesGrass = LockImages(menu.levelScreen);
		menu.levelLockImagesDesert = LockImages(menu.levelScreenDesert);
		menu.levelLockImagessnow = LockImages(menu.levelScreenSnow);
		menu.loadingImage = New("LoadingImage", null, false);
		menu.loadingSlider = New<Slider>("LoadingSlider", menu.loadingImage);
		menu.exitScreen = Screen("ExitScreen");
		menu.optionScreen = Screen("OptionScreen");
		menu.musicSlider = New<Slider>("MusicSlider", menu.optionScreen);
		menu.musicSlider.value = 1;
		menu.creditScreen = Screen("CreditScreen");
		New<AudioSource>("Music");
		New<AdsManager>("AdsManager");
	}

	/// <summary>
	/// The trigger sits on the z axis with a BoxCollider. The enter command moves the truck onto it
	/// and sends OnTriggerEnter only while that collider is enabled.
	/// </summary>
	static GameObject Trigger(string name, string tag, float z)
	{
		var trigger = New(name, null, true, tag);
		trigger.transform.position = new Vector3(0, 0, z);
		trigger.AddComponent<BoxCollider>();
		return trigger;
	}

	static AxleInfo Axle(GameObject truck, string name, bool motor, bool steering)
	{
		// The front axle steers and the rear drives, so in the button test the rear motorTorque is
		// 1500, the front's is 0, and only the front steers.
		return new AxleInfo { leftWheel = Wheel(truck, name + "Left"), rightWheel = Wheel(truck, name + "Right"), motor = motor, steering = steering };
	}

	// A WheelCollider with its visual wheel as first child.
	static WheelCollider Wheel(GameObject truck, string name)
	{
		var wheel = New<WheelCollider>(name, truck);
		New(name + "Visual", wheel.gameObject);
		return wheel;
	}

	static void Level()
	{
		var playScreen = New("PlayScreen");
		var timeText = New<Text>("TimeText", playScreen);
		var coinsText = New<Text>("CoinsText", playScreen);
		var checkPointsText = New<Text>("CheckPointsText", playScreen);
		var winScreen = New("WinScreen", null, false);
		var winTime = New<Text>("WinTime", winScreen);
		var winCoins = New<Text>("WinCoins", winScreen);
		var winBonus = New<Text>("WinBonus", winScreen);
		var failScreen = New("FailScreen", null, false);
		var continueButton = New<Button>("ContinueButton", failScreen);
		continueButton.gameObject.AddComponent<Image>();
		var pauseScreen = New("PauseScreen", null, false);

		var manager = New<LevelManager>("LevelManager");
		manager.car = new GameObject[4];
		for (int i = 0; i < manager.car.Length; i++)
		{
			// All four trucks are tagged Player, and only Truck1 starts active. FindWithTag skips
			// inactive objects, so the hit and enter commands act on whichever truck is active.
			var truck = New("Truck" + (i + 1), null, i == 0, "Player");
			var car = truck.AddComponent<SimpleCarController>();
			truck.AddComponent<Rigidbody>();
			truck.AddComponent<AudioSource>();
			truck.AddComponent<BoxCollider>();
			car.axleInfos = new List<AxleInfo> { Axle(truck, "Front", false, true), Axle(truck, "Rear", true, false) };
			New("Tyre", truck, true, "CarTyre");
			car.maxMotorTorque = 1500;
			car.maxSteeringAngle = 30;
			car.brakeForce = 3000;
			car.controlled = true;
			car.totalCoins = 3;
			car.timeText = timeText;
			car.coinsText = coinsText;
			car.checkPoints = checkPointsText;
			car.playScreen = playScreen;
			car.winScreen = winScreen;
			car.winTime = winTime;
			car.winCoins = winCoins;
			car.winBonus = winBonus;
			manager.car[i] = truck;
		}

		// The wheel's centre is in screen points.
		var steeringWheel = New("SteeringWheel", null, true, "SteeringWheel");
		// With the centre at (200, 200), a press at (300, 200) lies at 0 degrees and a drag to
		// (200, 300) lies at 90. Direction therefore turns 90 of its 180 degrees.
		steeringWheel.transform.position = new Vector3(200, 200, 0);
		steeringWheel.AddComponent<Direction>();
		var inputs = steeringWheel.AddComponent<MobileInputs>();
		inputs.gearSlider = New<Slider>("GearSlider", playScreen);
		inputs.gearSlider.value = 1;
		inputs.forward = new Sprite { name = "Forward" };
		inputs.reverse = new Sprite { name = "Reverse" };
		inputs.handle = New<Image>("GearHandle", playScreen);
		inputs.handle.sprite = inputs.forward;
		inputs.steering = new Sprite { name = "Steering" };
		inputs.buttons = new Sprite { name = "Buttons" };
		inputs.controls = New<Image>("Controls", pauseScreen);
		inputs.controls.sprite = inputs.buttons;
		inputs.leftHandle = New("LeftHandle", playScreen);
		inputs.rightHandle = New("RightHandle", playScreen);
		inputs.pasueScreen = pauseScreen;
		// This slider sits under the pause screen, so the set command finds it only while the game
		// is paused.
		inputs.musicSlider = New<Slider>("MusicSlider", pauseScreen);
		inputs.musicSlider.value = 1;

		var explosion = New("Explosion", null, false);
		New("DestroySound", null, true, "Destroy").AddComponent<AudioSource>();
		Trigger("StartPoint", "StartPoint", 10);
		for (int i = 1; i <= 3; i++)
			Trigger("Coin" + i, "Coin", 100 * i - 50);
		// The checkpoints are at z 100 and 200, CameraStop at 280 and WinPoint at 300. The crash
		// test expects a continue after CheckPoint2 to put the truck at z 200.
		var checkPoints = new[] { Trigger("CheckPoint1", "CheckPoint", 100), Trigger("CheckPoint2", "CheckPoint", 200) };
		Trigger("CameraStop", "Untagged", 280).AddComponent<CameraDeactive>();
		Trigger("WinPoint", "WinPoint", 300);

		var destroyCar = New<DestroyCar>("Ground");
		destroyCar.explosive = explosion;
		destroyCar.failScreen = failScreen;
		destroyCar.playScreen = playScreen;
		destroyCar.checkPoints = checkPoints;
		destroyCar.continueButton = continueButton;
		destroyCar.destroySound = new AudioClip { name = "Explosion" };

		// The tag lets Camera.main find it. Its start at (0, 5, -10) is 5 above and 10 behind the
		// origin, the offset the camera test expects from the truck.
		var camera = New("MainCamera", null, true, "MainCamera");
		camera.transform.position = new Vector3(0, 5, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>();
		New<AdsManager>("AdsManager");
	}
}
