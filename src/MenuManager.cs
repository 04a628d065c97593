/*
 * Drives the main menu as a chain of screens: start, car selection, mode, level, options, credits
 * and exit. Most buttons play a fade animation, then use Invoke to swap the active screen after a
 * delay. Update keeps the lock image, play button, price and coin text in step with the truck on
 * show and the unlock and coin values in PlayerPrefs. Play stores the truck as SelectedCar, mode
 * buttons set modeSelected, and level buttons combine both to pick the scene to load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MenuManager : MonoBehaviour
{
	public GameObject[] Trucks;
	public float Speed;
	public GameObject ground;
	public GameObject resetPosition;
	public GameObject lockImage;
	public GameObject playButton;
	public GameObject modeScreen;
	public GameObject carSelectionScreen;
	public GameObject levelScreen,levelScreenDesert,levelScreenSnow;
	public Slider loadingSlider;
	public GameObject loadingImage;
	public Text priceText;
	public GameObject startScreen;
	/// <summary>
	/// Set to 1, 2 or 3 by the mode buttons and read by OnclickLevel1 to 10. It stays 0 until a
	/// mode is picked and is not saved.
	/// </summary>
	private int modeSelected;
	public Text gameCoinsText;
	public GameObject exitScreen;
	public GameObject optionScreen;
	public GameObject creditScreen;
	public GameObject[] levelLoclImagesGrass,levelLockImagesDesert,levelLockImagessnow;
	public Slider musicSlider;
    private AudioSource aud;

    private static float gameMusic;
    private static bool musicHandler;
    private AdsManager ads;


	// Use this for initialization
	void Start ()
	{
        // Invoke delays and the deltaTime-based ground rotation both run on scaled time, so the
        // scale is set back to 1 on entering the menu.
        Time.timeScale = 1;
        aud = FindObjectOfType<AudioSource>();
        ads = FindObjectOfType<AdsManager>();

        // Key GreenLevelN hides lock image N-2, so level 1 has no lock image. For example,
        // GreenLevel5 == 1 hides levelLoclImagesGrass[3]. A missing key reads as 0 and leaves the
        // lock shown.
        if (PlayerPrefs.GetInt("GreenLevel2") == 1)
		{
            levelLoclImagesGrass[0].SetActive(false);
		}

		if (PlayerPrefs.GetInt("GreenLevel3")	== 1)
		{
			levelLoclImagesGrass[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("GreenLevel4")	== 1)
		{
			levelLoclImagesGrass[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("GreenLevel5")	== 1)
		{
			levelLoclImagesGrass[3].SetActive(false);
		}
		if(PlayerPrefs.GetInt("GreenLevel6")	== 1)
		{
			levelLoclImagesGrass[4].SetActive(false);
		}
		if(PlayerPrefs.GetInt("GreenLevel7")	== 1)
		{
			levelLoclImagesGrass[5].SetActive(false);
		}
		if(PlayerPrefs.GetInt("GreenLevel8")	== 1)
		{
			levelLoclImagesGrass[6].SetActive(false);
		}
		if(PlayerPrefs.GetInt("GreenLevel9")	== 1)
		{
			levelLoclImagesGrass[7].SetActive(false);
		}
		if(PlayerPrefs.GetInt("GreenLevel10")	== 1)
		{
			levelLoclImagesGrass[8].SetActive(false);
		}



		// Same mapping for the desert levels: DesertLevelN hides levelLockImagesDesert[N-2].
		if (PlayerPrefs.GetInt("DesertLevel2") == 1)
		{
			levelLockImagesDesert[0].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt("DesertLevel3")	== 1)
		{
			levelLockImagesDesert[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("DesertLevel4")	== 1)
		{
			levelLockImagesDesert[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("DesertLevel5")	== 1)
		{
			levelLockImagesDesert[3].SetActive(false);
		}
		if(PlayerPrefs.GetInt("DesertLevel6")	== 1)
		{
			levelLockImagesDesert[4].SetActive(false);
		}
		if(PlayerPrefs.GetInt("DesertLevel7")	== 1)
		{
			levelLockImagesDesert[5].SetActive(false);
		}
		if(PlayerPrefs.GetInt("DesertLevel8")	== 1)
		{
			levelLockImagesDesert[6].SetActive(false);
		}
		if(PlayerPrefs.GetInt("DesertLevel9")	== 1)
		{
			levelLockImagesDesert[7].SetActive(false);
		}
		if(PlayerPrefs.GetInt("DesertLevel10")	== 1)
		{
			levelLockImagesDesert[8].SetActive(false);
		}

		// Same mapping for the snow levels: SnowLevelN hides levelLockImagessnow[N-2].
		if (PlayerPrefs.GetInt("SnowLevel2") == 1)
		{
			levelLockImagessnow[0].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt("SnowLevel3")	== 1)
		{
			levelLockImagessnow[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("SnowLevel4")	== 1)
		{
			levelLockImagessnow[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("SnowLevel5")	== 1)
		{
			levelLockImagessnow[3].SetActive(false);
		}
		if(PlayerPrefs.GetInt("SnowLevel6")	== 1)
		{
			levelLockImagessnow[4].SetActive(false);
		}
		if(PlayerPrefs.GetInt("SnowLevel7")	== 1)
		{
			levelLockImagessnow[5].SetActive(false);
		}
		if(PlayerPrefs.GetInt("SnowLevel8")	== 1)
		{
			levelLockImagessnow[6].SetActive(false);
		}
		if(PlayerPrefs.GetInt("SnowLevel9")	== 1)
		{
			levelLockImagessnow[7].SetActive(false);
		}
		if(PlayerPrefs.GetInt("SnowLevel10")	== 1)
		{
			levelLockImagessnow[8].SetActive(false);
		}

        // MusicHandler is only set once the slider has been used, so until then the AudioSource
        // keeps the volume the scene gave it.
        if(PlayerPrefs.GetInt("MusicHandler") == 1)
        {
            aud.volume = PlayerPrefs.GetFloat("GameMusic");
        }
    }
	// Update is called once per frame
	void Update ()
	{
		// Refreshed every frame, so purchases made through OnClickCarBuy show up on the next
		// frame.
		gameCoinsText.text=PlayerPrefs.GetInt("GameCoins").ToString();
		// Spins the truck display at Speed degrees per second around the local forward axis.
		// OnClickNext and OnClickBack reset it.
		ground.transform.Rotate(Vector3.forward*Speed*Time.deltaTime);
		// The first truck is always playable. Each of the others needs its TruckNUnlocked key
		// equal to 1 while it is the truck on show; otherwise the lock is shown and Play is
		// hidden.
		if(Trucks[0].activeSelf)
		{
			lockImage.SetActive(false);
			playButton.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("Truck2Unlocked")==1 && Trucks[1].activeSelf )
		{
			lockImage.SetActive(false);
			playButton.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("Truck3Unlocked")==1 && Trucks[2].activeSelf)
		{	
			lockImage.SetActive(false);
			playButton.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("Truck4Unlocked")==1 && Trucks[3].activeSelf)
		{
			lockImage.SetActive(false);
			playButton.SetActive(true);
		}
		else
		{
			lockImage.SetActive(true);
			playButton.SetActive(false);

		}

		// These prices match the coin costs checked in OnClickCarBuy.
		if(Trucks[1].activeSelf)
		{
			priceText.text="500";
		}
		else if(Trucks[2].activeSelf)
		{
			priceText.text="1000";
		}
		else if(Trucks[3].activeSelf)
		{
			priceText.text="1500";
		}
	}
	public void OnClickStart()
	{
		// The scene swap waits for Invoke because deactivating the start screen at once would cut
		// off its fade-out.
		startScreen.GetComponent<Animation>().Play("StartScreenFadeOut");
		Invoke("delayCloseStartScreen",3f);
	}
	private void delayCloseStartScreen()
	{
		startScreen.SetActive(false);
		carSelectionScreen.SetActive(true);
		carSelectionScreen.GetComponent<Animation>().Play("CarSelectionFadeIn");
	}
	public void OnClickBackStartScreen()
	{
		carSelectionScreen.GetComponent<Animation>().Play("CarSelectionFadeOut");
		Invoke("DelayOnStartScreen",2f);
	}
	void DelayOnStartScreen()
	{
		carSelectionScreen.SetActive(false);
		startScreen.SetActive(true);
		startScreen.GetComponent<Animation>().Play("StartScreenFadeIn");
	}
	public void OnClickNext()
	{
		// Snaps the spinning ground back to its reference pose so each newly shown truck starts
		// from the same angle.
		ground.transform.position=resetPosition.transform.position;
		ground.transform.rotation=resetPosition.transform.rotation;
		// Moves forward one place in a ring of four, wrapping from Trucks[3] to Trucks[0]. With no
		// truck active, nothing changes.
		if(Trucks[0].activeSelf)
		{			
			Trucks[0].SetActive(false);
			Trucks[1].SetActive(true);
			Trucks[2].SetActive(false);
			Trucks[3].SetActive(false);
		}
		else if(Trucks[1].activeSelf )
		{			
			Trucks[0].SetActive(false);
			Trucks[1].SetActive(false);
			Trucks[2].SetActive(true);
			Trucks[3].SetActive(false);
		}
		else if(Trucks[2].activeSelf)
		{			
			Trucks[0].SetActive(false);
			Trucks[1].SetActive(false);
			Trucks[2].SetActive(false);
			Trucks[3].SetActive(true);
		}
		else if(Trucks[3].activeSelf)
		{			
			Trucks[0].SetActive(true);
			Trucks[1].SetActive(false);
			Trucks[2].SetActive(false);
			Trucks[3].SetActive(false);
		}
	}
	public void OnClickBack()
	{
		ground.transform.position=resetPosition.transform.position;
		ground.transform.rotation=resetPosition.transform.rotation;
		// Mirror of OnClickNext: moves back one place, wrapping from Trucks[0] to Trucks[3].
		if(Trucks[0].activeSelf)
		{			
			Trucks[0].SetActive(false);
			Trucks[1].SetActive(false);
			Trucks[2].SetActive(false);
			Trucks[3].SetActive(true);
		}
		else if(Trucks[1].activeSelf )
		{			
			Trucks[0].SetActive(true);
			Trucks[1].SetActive(false);
			Trucks[2].SetActive(false);
			Trucks[3].SetActive(false);
		}
		else if(Trucks[2].activeSelf)
		{			
			Trucks[0].SetActive(false);
			Trucks[1].SetActive(true);
			Trucks[2].SetActive(false);
			Trucks[3].SetActive(false);
		}
		else if(Trucks[3].activeSelf)
		{			
			Trucks[0].SetActive(false);
			Trucks[1].SetActive(false);
			Trucks[2].SetActive(true);
			Trucks[3].SetActive(false);
		}
	}
	public void OnClickPlay()
	{
		// Stores the active truck's index plus one, the form LevelManager reads in the level
		// scene. These are separate ifs, so if several trucks were active the last one would win.
		if(Trucks[0].activeSelf)
		{
			PlayerPrefs.SetInt("SelectedCar",1);
		}
		if(Trucks[1].activeSelf)
		{
			PlayerPrefs.SetInt("SelectedCar",2);
		}
		if(Trucks[2].activeSelf)
		{
			PlayerPrefs.SetInt("SelectedCar",3);
		}
		if(Trucks[3].activeSelf)
		{
			PlayerPrefs.SetInt("SelectedCar",4);
		}
		carSelectionScreen.GetComponent<Animation>().Play("CarSelectionFadeOut");
		Invoke("ModeScreenActive",1f);
	}
	void ModeScreenActive()
	{
		carSelectionScreen.SetActive(false);
		modeScreen.SetActive(true);
		modeScreen.GetComponent<Animation>().Play("ModeScreenFadeIn");
	}
	public void OnClickBackModeScreen()
	{
		modeScreen.GetComponent<Animation>().Play("ModeScreenFadeOut");
		Invoke("modeScreenOff",1.5f);
	}
	void modeScreenOff()
	{
		modeScreen.SetActive(false);
		carSelectionScreen.SetActive(true);
		carSelectionScreen.GetComponent<Animation>().Play("CarSelectionFadeIn");
	}
	public void OnClickBackLevelScreen()
	{
		// The fade-out is played on the first active level screen in the order grass, desert,
		// snow; LevelScreenOff deactivates using the same order.
		if(levelScreen.activeSelf)
		{
			levelScreen.GetComponent<Animation>().Play("LevelScreenFadeOut");
		}
		else if(levelScreenDesert.activeSelf)
		{
			levelScreenDesert.GetComponent<Animation>().Play("LevelScreenFadeOut");
		}
		else if(levelScreenSnow.activeSelf)
		{
			levelScreenSnow.GetComponent<Animation>().Play("LevelScreenFadeOut");
		}

		Invoke("LevelScreenOff",1.5f);
	}
	void LevelScreenOff()
	{
		if(levelScreen.activeSelf)
		{
			levelScreen.SetActive(false);
		}
		else if(levelScreenDesert.activeSelf)
		{
			levelScreenDesert.SetActive(false);
		}
		else if(levelScreenSnow.activeSelf)
		{
			levelScreenSnow.SetActive(false);
		}


		
		modeScreen.SetActive(true);
		modeScreen.GetComponent<Animation>().Play("ModeScreenFadeIn");
	}
	#region OnClickModeGrass,Desert,Snow

	public void OnClickModeGrass()
	{
		// Records the mode before the delayed screen swap, so the level buttons later know which
		// scene prefix to load.
		modeSelected=1;
		modeScreen.GetComponent<Animation>().Play("ModeScreenFadeOut");
		Invoke("LevelScreenActive",1.5f);
	}
	public void OnClickModeDesert()
	{
		modeSelected=2;
		modeScreen.GetComponent<Animation>().Play("ModeScreenFadeOut");
		Invoke("LevelScreenDesertActive",1.5f);
	}
	public void OnClickModeSnow()
	{
		modeSelected=3;
		modeScreen.GetComponent<Animation>().Play("ModeScreenFadeOut");
		Invoke("LevelScreenSnowActive",1.5f);
	}
	#endregion


	#region LevelScreenActive
	void LevelScreenActive()
	{
		modeScreen.SetActive(false);
		levelScreen.SetActive(true);
		levelScreen.GetComponent<Animation>().Play("LevelScreenFadeIn");
	}
	void LevelScreenDesertActive()
	{
		modeScreen.SetActive(false);
		levelScreenDesert.SetActive(true);
		levelScreenDesert.GetComponent<Animation>().Play("LevelScreenFadeIn");
	}
	void LevelScreenSnowActive()
	{
		modeScreen.SetActive(false);
		levelScreenSnow.SetActive(true);
		levelScreenSnow.GetComponent<Animation>().Play("LevelScreenFadeIn");
	}
	#endregion
	#region OnclickLevel1 To 10
	public void OnclickLevel1()
	{
        // The loading image appears in all cases, but with modeSelected still 0 no case matches
        // and no scene is loaded.
        loadingImage.SetActive(true);
		switch (modeSelected)
		{
		case 1:
            // Only the scene name is chosen here. The names must match scenes in the build for
            // LoadSceneAsync to find them.
            SceneManager.LoadSceneAsync("GrassLevel1");
			break;
		case 2:
            SceneManager.LoadSceneAsync("DesertLevel1");
			break;
		case 3:
            SceneManager.LoadSceneAsync("SnowLevel1");
			break;
		}

	}
	public void OnclickLevel2()
	{
        loadingImage.SetActive(true);
		switch (modeSelected)
		{
		case 1:
            SceneManager.LoadSceneAsync("GrassLevel2");
			break;
		case 2:
            SceneManager.LoadSceneAsync("DesertLevel2");
			break;
		case 3:
            SceneManager.LoadSceneAsync("SnowLevel2");
			break;
		}

	}
	public void OnclickLevel3()
	{
        loadingImage.SetActive(true);
		switch (modeSelected)
		{
		case 1:
            SceneManager.LoadSceneAsync("GrassLevel3");
			break;
		case 2:
            SceneManager.LoadSceneAsync("DesertLevel3");
			break;
		case 3:
            SceneManager.LoadSceneAsync("SnowLevel3");
			break;
		}

	}
	public void OnclickLevel4()
	{
        loadingImage.SetActive(true);
		switch (modeSelected)
		{
		case 1:
            SceneManager.LoadSceneAsync("GrassLevel4");
			break;
		case 2:
            SceneManager.LoadSceneAsync("DesertLevel4");
			break;
		case 3:
            SceneManager.LoadSceneAsync("SnowLevel4");
			break;
		}

	}
	public void OnclickLevel5()
	{
        loadingImage.SetActive(true);
		switch (modeSelected)
		{
		case 1:
            SceneManager.LoadSceneAsync("GrassLevel5");
			break;
		case 2:
            SceneManager.LoadSceneAsync("DesertLevel5");
			break;
		case 3:
            SceneManager.LoadSceneAsync("SnowLevel5");
			break;
		}

	}
	public void OnclickLevel6()
	{
        loadingImage.SetActive(true);
		switch (modeSelected)
		{
		case 1:
            SceneManager.LoadSceneAsync("GrassLevel6");
			break;
		case 2:
            SceneManager.LoadSceneAsync("DesertLevel6");
			break;
		case 3:
            SceneManager.LoadSceneAsync("SnowLevel6");
			break;
		}

	}
	public void OnclickLevel7()
	{
        loadingImage.SetActive(true);
		switch (modeSelected)
		{
		case 1:
            SceneManager.LoadSceneAsync("GrassLevel7");
			break;
		case 2:
            SceneManager.LoadSceneAsync("DesertLevel7");
			break;
		case 3:
            SceneManager.LoadSceneAsync("SnowLevel7");
			break;
		}

	}
	public void OnclickLevel8()
	{
        loadingImage.SetActive(true);
		switch (modeSelected)
		{
		case 1:
            SceneManager.LoadSceneAsync("GrassLevel8");
			break;
		case 2:
            SceneManager.LoadSceneAsync("DesertLevel8");
			break;
		case 3:
            SceneManager.LoadSceneAsync("SnowLevel8");
			break;
		}

	}
	public void OnclickLevel9()
	{
        loadingImage.SetActive(true);
		switch (modeSelected)
		{
		case 1:
            SceneManager.LoadSceneAsync("GrassLevel9");
			break;
		case 2:
            SceneManager.LoadSceneAsync("DesertLevel9");
			break;
		case 3:
            SceneManager.LoadSceneAsync("SnowLevel9");
			break;
		}

	}
	public void OnclickLevel10()
	{
        loadingImage.SetActive(true);
		switch (modeSelected)
		{
		case 1:
            SceneManager.LoadSceneAsync("GrassLevel10");
			break;
		case 2:
            SceneManager.LoadSceneAsync("DesertLevel10");
			break;
		case 3:
            SceneManager.LoadSceneAsync("SnowLevel10");
			break;
		}
	}
	#endregion



	public void OnClickExit()
	{
		exitScreen.SetActive(true);
		exitScreen.GetComponent<Animation>().Play("ExitOpen");
	}
	public void OnClickExitYes()
	{
		Application.Quit();
	}
	public void OnClickExitNo()
	{
		exitScreen.GetComponent<Animation>().Play("ExitClose");
		// CancelInvoke clears every pending Invoke on this component, including any screen
		// transition still waiting, before the exit panel's close is scheduled.
		CancelInvoke();
		Invoke("DelayCloseExit",2f);
	}
	void DelayCloseExit()
	{
		exitScreen.SetActive(false);
	}
	public void OnClickOption()
	{
		optionScreen.SetActive(true);
		optionScreen.GetComponent<Animation>().Play("OptionFadeIn");

	}
	public void OnClickCarBuy()
	{
		// Only the truck on show is bought; its price is deducted from GameCoins. For example,
		// with 1200 coins and Trucks[2] active, Truck3Unlocked becomes 1 and 200 coins remain.
		// With too few coins nothing changes.
		if(Trucks[1].activeSelf && PlayerPrefs.GetInt("GameCoins") >= 500)
		{
			PlayerPrefs.SetInt("Truck2Unlocked",1);
			PlayerPrefs.SetInt("GameCoins",PlayerPrefs.GetInt("GameCoins")-500);
		}
		if(Trucks[2].activeSelf && PlayerPrefs.GetInt("GameCoins") >= 1000)
		{
			PlayerPrefs.SetInt("Truck3Unlocked",1);
			PlayerPrefs.SetInt("GameCoins",PlayerPrefs.GetInt("GameCoins")-1000);
		}
		if(Trucks[3].activeSelf && PlayerPrefs.GetInt("GameCoins") >= 1500)
		{
			PlayerPrefs.SetInt("Truck4Unlocked",1);
			PlayerPrefs.SetInt("GameCoins",PlayerPrefs.GetInt("GameCoins")-1500);
		}
	}
	public void OnClickCloseOption()
	{
		optionScreen.GetComponent<Animation>().Play("OptionFadeOut");
		Invoke("DelayOption",1.5f);
	}
	void DelayOption()
	{
		optionScreen.SetActive(false);
	}
	#region  Music
	/// <summary>
	/// Applies the slider value at once and saves it with the MusicHandler flag, so Start restores
	/// this volume on the next visit to the menu.
	/// </summary>
	public void OnClickMusicSlider()
	{
		aud.volume=musicSlider.value;
		PlayerPrefs.SetFloat("GameMusic",musicSlider.value);
		PlayerPrefs.SetInt("MusicHandler",1);
	}
	#endregion

	public void OnClickRewardButton()
	{
		// Hands the request to AdsManager; any reward is handled there.
		ads.ShowRewardedAdDaily();

	}

	public void OnClickCredits()
	{
		startScreen.GetComponent<Animation>().Play("StartScreenFadeOut");
		// Same fade-then-swap pattern as OnClickStart, with a 2 second delay before the credits
		// screen replaces the start screen.
		Invoke("DelayOpenCredits",2);
	}
	void DelayOpenCredits()
	{
		startScreen.SetActive(false);
		creditScreen.SetActive(true);
		creditScreen.GetComponent<Animation>().Play("CreditsFadeIn");
	}
	public void OnClickCreditsClose()
	{
		creditScreen.GetComponent<Animation>().Play("CreditFadeOut");
		// After 1.5 seconds CreditsCloseDelay turns off the credits screen and fades the start
		// screen back in.
		Invoke("CreditsCloseDelay",1.5f);
	}
	void CreditsCloseDelay()
	{
		creditScreen.SetActive(false);
		startScreen.SetActive(true);
		startScreen.GetComponent<Animation>().Play("StartScreenFadeIn");
	}
}
