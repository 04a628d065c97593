/*
 * Plays the game through Program.Do's commands and checks the objects that Scenes lays out. The
 * GameTest base resets the engine's statics and saved values before each test. Open loads a scene
 * and returns its first component of a type, and Do fails the test on any command that reports an
 * error. Log captures console output, so the ads manager's messages can be matched. Every command
 * runs one 0.02-second frame and wait runs frames for its seconds, so the timings in the asserts
 * count the command's own frame.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a job in the scenes that the example lays out, through its commands.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		// xUnit builds a new instance for each test, so every test starts with no objects, no
		// pending Invokes, time at zero, timeScale 1 and no saved values. The build list and the
		// record of the active scene are kept.
		Engine.Reset();
	}

	protected static void Do(params string[] lines)
	{
		foreach (var line in lines)
			Assert.Null(Program.Do(line));
	}

	protected static T Open<T>(string scene) where T : Object
	{
		Scenes.Open(scene);
		// Returns the first such component among active objects, after the load's first frame has
		// run Awake and Start.
		return Object.FindObjectOfType<T>();
	}

	protected static StringWriter Log()
	{
		var log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	protected static string Scene => SceneManager.GetActiveScene().name;
}

public class MenuTests : GameTest
{
	/// <summary>
	/// Gives the 1-based number of the first active truck. FindIndex returns -1 when no truck is
	/// active, so the result is then 0.
	/// </summary>
	static int ShownTruck(MenuManager menu) => Array.FindIndex(menu.Trucks, truck => truck.activeSelf) + 1;

	[Fact]
	public void StartScreenOpensTruckSelectionAndBack()
	{
		var menu = Open<MenuManager>("MainMenu");
		// The click's frame plus the 145 frames of wait 2.9 make 2.92 seconds, and the start
		// screen is still showing. The next 0.1 brings the total to 3.02, when the switch has
		// happened.
		Do("click OnClickStart", "wait 2.9");
		Assert.True(menu.startScreen.activeSelf);
		Do("wait 0.1");
		Assert.False(menu.startScreen.activeSelf);
		Assert.True(menu.carSelectionScreen.activeSelf);
		Do("click OnClickBackStartScreen", "wait 2");
		Assert.True(menu.startScreen.activeSelf);
		Assert.False(menu.carSelectionScreen.activeSelf);
	}

	[Fact]
	public void ShowroomCyclesTrucksWithTheirLockAndPrice()
	{
		PlayerPrefs.SetInt("GameCoins", 700);
		PlayerPrefs.SetInt("Truck3Unlocked", 1);
		var menu = Open<MenuManager>("MainMenu");
		Assert.Equal("700", menu.gameCoinsText.text);
		Do("wait 1");
		// With Speed 20, a second's wait leaves the ground near 20 degrees, and OnClickNext then
		// sets it back near 0.
		Assert.InRange(menu.ground.transform.eulerAngles.z, 19, 21);
		Do("click OnClickNext");
		Assert.Equal(2, ShownTruck(menu));
		Assert.InRange(menu.ground.transform.eulerAngles.z, 0, 1);
		// Truck 2 is locked and costs 500. Truck 3, unlocked by the saved flag, shows its play
		// button at 1000. Truck 4 costs 1500.
		Assert.True(menu.lockImage.activeSelf);
		Assert.False(menu.playButton.activeSelf);
		Assert.Equal("500", menu.priceText.text);
		Do("click OnClickNext");
		Assert.False(menu.lockImage.activeSelf);
		Assert.True(menu.playButton.activeSelf);
		Assert.Equal("1000", menu.priceText.text);
		Do("click OnClickNext");
		Assert.Equal("1500", menu.priceText.text);
		Do("click OnClickNext");
		Assert.Equal(1, ShownTruck(menu));
		Assert.True(menu.playButton.activeSelf);
		Do("click OnClickBack");
		Assert.Equal(4, ShownTruck(menu));
		Assert.True(menu.lockImage.activeSelf);
		Do("click OnClickBack");
		Assert.Equal(3, ShownTruck(menu));
	}

	[Fact]
	public void BuyingTheShownTruckNeedsEnoughCoins()
	{
		PlayerPrefs.SetInt("GameCoins", 1200);
		var menu = Open<MenuManager>("MainMenu");
		// 1200 coins buy Truck 3 at 1000, leaving 200. Truck 4 at 1500 is then too dear, so the
		// coins and its flag stay as they were.
		Do("click OnClickNext", "click OnClickNext", "click OnClickCarBuy");
		Assert.Equal(1, PlayerPrefs.GetInt("Truck3Unlocked"));
		Assert.Equal("200", menu.gameCoinsText.text);
		Assert.True(menu.playButton.activeSelf);
		Do("click OnClickNext", "click OnClickCarBuy");
		Assert.Equal(0, PlayerPrefs.GetInt("Truck4Unlocked"));
		Assert.Equal(200, PlayerPrefs.GetInt("GameCoins"));
		Assert.True(menu.lockImage.activeSelf);
	}

	[Fact]
	public void PlayRacesTheChosenTruck()
	{
		var menu = Open<MenuManager>("MainMenu");
		Do("click OnClickNext", "click OnClickPlay", "wait 1");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
		Assert.True(menu.modeScreen.activeSelf);
		Assert.False(menu.carSelectionScreen.activeSelf);
		Do("click OnClickModeGrass", "click OnclickLevel1");
		Assert.Equal("GrassLevel1", Scene);
		Assert.Equal("Truck2", GameObject.FindWithTag("Player").name);
	}

	[Fact]
	public void LevelScreenShowsUnlockedLevelsAndGoesBack()
	{
		PlayerPrefs.SetInt("DesertLevel2", 1);
		PlayerPrefs.SetInt("DesertLevel10", 1);
		var menu = Open<MenuManager>("MainMenu");
		// Lock index 0 is level 2 and index 8 is level 10, so the two saved Desert flags hide
		// those locks while level 3's lock stays. Grass has no flags, so its locks show.
		Assert.False(menu.levelLockImagesDesert[0].activeSelf);
		Assert.True(menu.levelLockImagesDesert[1].activeSelf);
		Assert.False(menu.levelLockImagesDesert[8].activeSelf);
		Assert.True(menu.levelLoclImagesGrass[0].activeSelf);
		Do("click OnClickModeDesert", "wait 1.5");
		Assert.True(menu.levelScreenDesert.activeSelf);
		Assert.False(menu.modeScreen.activeSelf);
		Do("click OnClickBackLevelScreen", "wait 1.5");
		Assert.False(menu.levelScreenDesert.activeSelf);
		Assert.True(menu.modeScreen.activeSelf);
	}

	[Fact]
	public void PickingALevelLoadsThatThemesScene()
	{
		Open<MenuManager>("MainMenu");
		Do("click OnClickModeDesert", "click OnclickLevel7");
		Assert.Equal("DesertLevel7", Scene);
		Open<MenuManager>("MainMenu");
		Do("click OnClickModeSnow", "click OnclickLevel2");
		Assert.Equal("SnowLevel2", Scene);
		// SnowLevel2 is build index 1 + 10 + 10 + 1 = 22.
		Assert.Equal(22, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void MusicVolumeIsSavedAndRestored()
	{
		var menu = Open<MenuManager>("MainMenu");
		// The set command sets the slider and then calls OnClickMusicSlider, since the slider
		// itself calls nothing. The volume is read back again after a reload.
		Do("click OnClickOption", "set MusicSlider 0.4");
		Assert.Equal(0.4f, GameObject.Find("Music").GetComponent<AudioSource>().volume);
		Do("click OnClickCloseOption", "wait 1.5");
		Assert.False(menu.optionScreen.activeSelf);
		Open<MenuManager>("MainMenu");
		Assert.Equal(0.4f, GameObject.Find("Music").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void CreditsAndExitDialog()
	{
		var menu = Open<MenuManager>("MainMenu");
		Do("click OnClickCredits", "wait 2");
		Assert.True(menu.creditScreen.activeSelf);
		Assert.False(menu.startScreen.activeSelf);
		Do("click OnClickCreditsClose", "wait 1.5");
		Assert.False(menu.creditScreen.activeSelf);
		Assert.True(menu.startScreen.activeSelf);
		// No also drops a pending screen switch.
		Do("click OnClickStart", "click OnClickExit", "click OnClickExitNo", "wait 3");
		// Three seconds passes the 2.92 at which the start screen would otherwise switch, so its
		// still showing proves that the switch was dropped.
		Assert.False(menu.exitScreen.activeSelf);
		Assert.True(menu.startScreen.activeSelf);
		Assert.False(Engine.quit);
		Do("click OnClickExit", "click OnClickExitYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void DailyRewardAsksTheAdStandIn()
	{
		var log = Log();
		Open<MenuManager>("MainMenu");
		Do("click OnClickRewardButton");
		Assert.Contains("daily rewarded ad requested", log.ToString());
		// No ad is shown, so no reward coins are saved.
		Assert.Equal(0, PlayerPrefs.GetInt("GameCoins"));
	}
}

public class LevelTests : GameTest
{
	// Races the level from start to finish in about seconds, and returns the win screen's bonus.
	static string Finish(string level, float seconds)
	{
		var car = Open<SimpleCarController>(level);
		// Entering StartPoint starts the timer and WinPoint ends it. The trailing second lets the
		// win screen, which appears about a second after the finish, fill its texts.
		Do("enter StartPoint", "wait " + seconds, "enter WinPoint", "wait 1");
		return car.winBonus.text;
	}

	[Fact]
	public void DrivingWithTheButtons()
	{
		var car = Open<SimpleCarController>("GrassLevel1");
		var front = car.axleInfos[0].leftWheel;
		var rear = car.axleInfos[1].rightWheel;
		Do("click OnClickRacePress");
		// A gear slider at 1 means forward, so the rear, driving axle gets the maxMotorTorque of
		// 1500 and the front axle gets none.
		Assert.Equal(1500, rear.motorTorque);
		Assert.Equal(0, front.motorTorque);
		Do("set GearSlider 0", "click OnClickRacePress");
		Assert.Equal("Reverse", Object.FindObjectOfType<MobileInputs>().handle.sprite.name);
		Assert.Equal(-1500, rear.motorTorque);
		Do("click OnClickBrakePress");
		Assert.Equal(3000, front.brakeTorque);
		Do("click OnClickBrakeDisable", "click OnClickLeftPressed");
		Assert.Equal(0, rear.brakeTorque);
		Assert.Equal(-30, front.steerAngle);
		Assert.Equal(0, rear.steerAngle);
		Do("click OnClickLeftDisabled", "click OnClickRightPressed");
		Assert.Equal(30, front.steerAngle);
		Do("click OnClickRightDisabled", "click OnClickRaceDisable");
		Assert.Equal(0, front.steerAngle);
		Assert.Equal(0, rear.motorTorque);
	}

	[Fact]
	public void DrivingWithTheSteeringWheel()
	{
		var car = Open<SimpleCarController>("GrassLevel1");
		var front = car.axleInfos[0].leftWheel;
		var inputs = Object.FindObjectOfType<MobileInputs>();
		var wheel = inputs.GetComponent<Direction>();
		Do("click OnClickPasue", "click OnClickRightControlSelection", "click OnClickResume");
		Assert.True(inputs.handleSteering);
		Assert.Equal("Steering", inputs.controls.sprite.name);
		Assert.False(inputs.leftHandle.activeSelf);
		// A quarter turn counter-clockwise round the centre (200, 200) steers half left.
		Do("press 300 200", "drag 200 300", "click OnClickRightPressed");
		// The press lies at 0 degrees round (200, 200) and the drag at 90, so Direction turns 90
		// of its 180 degrees and GetAngle gives 0.5. The test expects the front wheels at -15,
		// half of 30, even though the right button is pressed.
		Assert.Equal(-15, front.steerAngle, 3);
		Assert.Equal(90, wheel.transform.eulerAngles.z, 3);
		Do("release", "wait 1");
		// The wheel returns at 360 degrees a second, so the 90-degree turn is straight again after
		// 0.25 seconds, well within the wait.
		Assert.Equal(0, front.steerAngle);
		Do("click OnClickPasue", "click OnClickLeftControlSelection", "click OnClickResume");
		Assert.False(inputs.handleSteering);
		// With the wheel disabled, the press and drag commands no longer reach it.
		Assert.False(wheel.enabled);
		Assert.True(inputs.leftHandle.activeSelf);
	}

	[Fact]
	public void PauseStopsTheRaceAndResumeGoesOn()
	{
		var car = Open<SimpleCarController>("GrassLevel1");
		var inputs = Object.FindObjectOfType<MobileInputs>();
		Do("enter StartPoint", "wait 1", "click OnClickPasue");
		// At timeScale 0 each frame adds no time and runs no FixedUpdate, and pending Invokes
		// never come due. Five seconds of waiting therefore leave the timer text unchanged.
		Assert.Equal(0, Time.timeScale);
		Assert.True(inputs.pasueScreen.activeSelf);
		Assert.False(car.playScreen.activeSelf);
		Assert.False(inputs.GetComponent<Direction>().enabled);
		string time = car.timeText.text;
		Do("wait 5");
		Assert.Equal(time, car.timeText.text);
		Do("click OnClickResume", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(inputs.pasueScreen.activeSelf);
		Assert.True(car.playScreen.activeSelf);
		Assert.NotEqual(time, car.timeText.text);
	}

	[Fact]
	public void LapTimerCoinsAndCheckPointsCountOnce()
	{
		var car = Open<SimpleCarController>("GrassLevel1");
		Do("wait 1");
		Assert.Equal("", car.timeText.text);
		Do("enter StartPoint", "wait 62");
		Assert.StartsWith("01:02:", car.timeText.text);
		Do("enter Coin1");
		Assert.Equal("1/3", car.coinsText.text);
		// A coin that has been picked up is no longer found among active objects, so a second
		// enter reports an error.
		Assert.NotNull(Program.Do("enter Coin1"));
		Do("enter CheckPoint1", "enter CheckPoint1");
		Assert.Equal("CheckPoints :1", car.checkPoints.text);
		Do("enter CheckPoint2");
		Assert.Equal("CheckPoints :2", car.checkPoints.text);
	}

	[Fact]
	public void FinishingPaysAndUnlocksTheNextLevel()
	{
		PlayerPrefs.SetInt("GameCoins", 100);
		var log = Log();
		var car = Open<SimpleCarController>("GrassLevel1");
		Do("enter StartPoint", "enter Coin1", "enter Coin2", "wait 11", "enter WinPoint", "wait 0.9");
		Assert.False(car.winScreen.activeSelf);
		// The win screen waits a second. The enter's frame plus 0.9 makes 0.92 seconds, which is
		// too soon; another 0.1 makes 1.02, and the screen shows.
		Do("wait 0.1");
		Assert.True(car.winScreen.activeSelf);
		Assert.False(car.playScreen.activeSelf);
		Assert.StartsWith("00:11:", car.winTime.text);
		Assert.Equal("02", car.winCoins.text);
		Assert.Equal("34", car.winBonus.text);
		// The result is the 100 saved coins plus the bonus of 34.
		Assert.Equal(134, PlayerPrefs.GetInt("GameCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("GreenLevel2"));
		// 126 = FreezePositionX 2 + FreezePositionY 4 + FreezePositionZ 8 + FreezeRotation 112.
		Assert.Equal((RigidbodyConstraints)126, car.GetComponent<Rigidbody>().constraints);
		Assert.Contains("interstitial requested", log.ToString());
	}

	[Fact]
	public void CrashingShowsTheFailScreenAndContinuesFromACheckPoint()
	{
		var log = Log();
		var car = Open<SimpleCarController>("GrassLevel1");
		var ground = Object.FindObjectOfType<DestroyCar>();
		Do("enter Coin1", "hit Ground");
		Assert.False(car.gameObject.activeSelf);
		Assert.True(ground.explosive.activeSelf);
		// The explosion sits where the truck was, on Coin1 at z 50.
		Assert.Equal(50, ground.explosive.transform.position.z);
		// The fail screen follows two seconds after the hit: at 1.92 seconds it is not yet shown,
		// and at 2.02 it is.
		Do("wait 1.9");
		Assert.False(ground.failScreen.activeSelf);
		Do("wait 0.1");
		Assert.True(ground.failScreen.activeSelf);
		Assert.False(ground.explosive.activeSelf);
		Assert.False(ground.playScreen.activeSelf);
		// With no checkpoint reached, the continue button is off and black. After two checkpoints
		// it is on, and it puts the truck back at CheckPoint2's z of 200.
		Assert.False(ground.continueButton.enabled);
		Assert.Equal(Color.black, ground.continueButton.GetComponent<Image>().color);
		Assert.Contains("interstitial requested", log.ToString());

		car = Open<SimpleCarController>("GrassLevel1");
		ground = Object.FindObjectOfType<DestroyCar>();
		Do("enter CheckPoint1", "enter CheckPoint2", "enter Coin3", "hit Ground tyre", "wait 2");
		Assert.True(ground.failScreen.activeSelf);
		Assert.True(ground.continueButton.enabled);
		Do("click ResetAfterContinue");
		Assert.True(car.gameObject.activeSelf);
		Assert.Equal(200, car.transform.position.z);
		Assert.False(ground.failScreen.activeSelf);
		Assert.True(ground.playScreen.activeSelf);
		Assert.False(car.notContinue);
	}

	[Fact]
	public void RetryNextAndMainMenuLoadTheirScenes()
	{
		Open<SimpleCarController>("DesertLevel3");
		// Retry reloads the same scene and sets timeScale back to 1 from the pause.
		Do("click OnClickPasue", "click OnClickRetry");
		Assert.Equal("DesertLevel3", Scene);
		Assert.Equal(1, Time.timeScale);
		Do("click OnClickNext");
		Assert.Equal("DesertLevel4", Scene);
		Do("click OnClickPasue", "click OnClickMainMenu");
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RaceMusicIsCappedAtThreeQuarters()
	{
		var car = Open<SimpleCarController>("GrassLevel1");
		Do("click OnClickPasue", "set MusicSlider 1");
		Assert.Equal(0.75f, car.carAudio.volume);
	}

	[Fact]
	public void CameraFollowsTheTruckUntilItsStop()
	{
		Open<SimpleCarController>("GrassLevel1");
		var camera = Camera.main;
		Do("enter CheckPoint1", "wait 3");
		// After the truck enters CheckPoint1 at z 100, the camera settles 10 behind and 5 up, the
		// same offset the start camera has from the origin.
		Assert.Equal(90, camera.transform.position.z, 3);
		Assert.Equal(5, camera.transform.position.y, 1);
		Do("enter CameraStop", "enter WinPoint", "wait 1");
		Assert.False(camera.GetComponent<SmoothFollow>().enabled);
		// CameraStop disables SmoothFollow, so the camera stays at 90 while the truck jumps to
		// 300.
		Assert.Equal(90, camera.transform.position.z, 3);
	}

	[Fact]
	public void RewardKeepsEachLevelsTimeLimit()
	{
		// Each level's time limit decides its bonus. Starting from no saved coins, 20 + 30 + 30 +
		// 20 = 100.
		Assert.Equal("20", Finish("GrassLevel1", 17));
		Assert.Equal("30", Finish("GrassLevel10", 61));
		Assert.Equal("30", Finish("SnowLevel10", 30));
		Assert.Equal("20", Finish("DesertLevel10", 130));
		Assert.Equal(100, PlayerPrefs.GetInt("GameCoins"));
	}

	[Fact]
	public void FinishingATheme()
	{
		// Finishing a theme's tenth level sets the next theme's flag, and finishing SnowLevel9
		// unlocks SnowLevel10.
		Finish("GrassLevel10", 0);
		Assert.Equal(1, PlayerPrefs.GetInt("DesertLevelUnlocked"));
		Finish("DesertLevel10", 0);
		Assert.Equal(1, PlayerPrefs.GetInt("SnowLevelUnLocked"));
		Finish("SnowLevel9", 0);
		Assert.Equal(1, PlayerPrefs.GetInt("SnowLevel10"));
	}

	[Fact]
	public void NoInterstitialWhenAdsAreRemoved()
	{
		// With this flag set, neither the win nor the crash logs an interstitial request.
		PlayerPrefs.SetInt("AdsRemovedID", 1);
		var log = Log();
		Finish("GrassLevel1", 1);
		Open<SimpleCarController>("GrassLevel1");
		Do("hit Ground", "wait 2");
		Assert.DoesNotContain("interstitial", log.ToString());
	}
}
