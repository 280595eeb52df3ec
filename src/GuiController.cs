/*
 * Drives a main-menu screen. On wake it makes sure one banner-ad object and one interstitial-ad
 * object exist and survive scene loads. It keeps the play button's label in step with the saved
 * level and the sound button's sprite in step with a saved "On"/"Off" preference. Starting play
 * counts presses in PlayerPrefs so that an interstitial is shown once per
 * Constants.NO_OF_PLAYS_ADS presses; other presses preload an ad and load scene 2. Level entry is
 * parsed, clamped against the highest reached level and stored under "savedLevel", which OnGUI
 * reads back.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class GuiController : MonoBehaviour
{
	public Button btnPlay;
	public Button btnChangeSoundStatus;
	public Sprite soundImage;
	public InputField levelInput;
	private AdInterstitialController adInterstitialController;
	public int maxLevel;
	
	/// <summary>
	/// Both ad objects are looked up by name because DontDestroyOnLoad keeps them alive from an
	/// earlier visit to this scene. Creating them only when absent keeps a single instance of each.
	/// </summary>
	void Awake()
	{
		// TopBannerObject Controller

		GameObject objControl = GameObject.Find("AdControlBanner");

		if(objControl == null)
		{
			objControl = new GameObject("AdControlBanner");
			objControl.AddComponent<AdBannerController>();
			DontDestroyOnLoad(objControl);
		}
		else
		{
			AdBannerController tmpBannerControl = objControl.GetComponent<AdBannerController>();
			
			if(tmpBannerControl != null)
			{
				// When the banner object already exists, returning to this scene shows its banner
				// again.
				tmpBannerControl.bannerView.Show();
			
			}

		}

		// IntersititalObject Controller

		GameObject objIntersitialControl = GameObject.Find("AdControlIntersitital");
		
		if(objIntersitialControl == null)
		{
			objIntersitialControl = new GameObject("AdControlIntersitital");
			objIntersitialControl.AddComponent<AdInterstitialController>();
			DontDestroyOnLoad(objIntersitialControl);
		}
	}

	 void OnGUI()
     {
		 // GetInt returns 0 for a missing key, so "no level saved yet" is shown as level 1.
		 int levelSelectedSaved = PlayerPrefs.GetInt("savedLevel");			// savedLevel
         if(levelSelectedSaved == 0)
        		levelSelectedSaved = 1;

		 // OnGUI runs at least once per frame, so a level saved by ChangePlayerLevel appears on
		 // the first Text under the play button without any extra refresh call.
		 btnPlay.GetComponentsInChildren<Text>()[0].text = "PLAY - LVL " + levelSelectedSaved.ToString();
	 }

	 
	void Start()
	{

		LoadSoundStatus();
       
    }

	void Update()
	{
		// On Android, Unity reports the back button as Escape, so back quits from this menu.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
            Application.Quit();
          
		}
	}

	private void LoadSoundStatus()
	{
		string tmpSavedSoundStatus = PlayerPrefs.GetString("soundStatus");

		// A missing key reads as an empty string, so sound defaults to "On".
		if(tmpSavedSoundStatus == string.Empty)
		{
			tmpSavedSoundStatus = "On";
		}

		updateSoundImage(tmpSavedSoundStatus);
	}

	private void updateSoundImage(string status)
	{
		string imageName = string.Empty;

		// Any value except exactly "Off" selects the "on" sprite, which is loaded by name from a
		// Resources folder.
		if(status == "Off")
		{
			imageName = "sound_off";
		}
		else
		{
			imageName = "sound_on";
		}

		soundImage = Resources.Load<Sprite>(imageName);
		
		btnChangeSoundStatus.image.sprite = soundImage;

	}
	
	public void ChangeSoundStatus()
	{
			string tmpNewSoundStatus = string.Empty;
			string tmpSavedSoundStatus = PlayerPrefs.GetString("soundStatus");
			Debug.Log("Sound Status = "+tmpSavedSoundStatus);

			// A missing or unknown value counts as On, so the first press stores "Off", which
			// matches the default used by LoadSoundStatus.
			if(tmpSavedSoundStatus == "Off")
			{		
				PlayerPrefs.SetString("soundStatus","On");
				tmpNewSoundStatus = "On";
			}
			else
			{
				PlayerPrefs.SetString("soundStatus","Off");
				tmpNewSoundStatus = "Off";
			}
			
			updateSoundImage(tmpNewSoundStatus);

	}


    public void startPlay()
	{
		// Loading for intersititial

        int noOfTimesPlayed = PlayerPrefs.GetInt(Constants.PREF_SAVED_NO_OF_PLAYS);
		// Trace with NO_OF_PLAYS_ADS = 3: a stored 0 is read as 1 and saved as 2, then 2 is saved
		// as 3, and on the third press 3 >= 3 shows the ad.
		if(noOfTimesPlayed == 0)	noOfTimesPlayed = 1;

		//Check for showing add
        if (noOfTimesPlayed >= Constants.NO_OF_PLAYS_ADS)
        {
            // Resetting to 0 makes the next press read 1 again. This branch shows the ad and does
            // not load a scene itself.
            PlayerPrefs.SetInt(Constants.PREF_SAVED_NO_OF_PLAYS, 0);
            LoadInterstitialController(true);			// 1 Load need only show Ad
        }
        else
        {
            noOfTimesPlayed = noOfTimesPlayed + 1;
            PlayerPrefs.SetInt(Constants.PREF_SAVED_NO_OF_PLAYS, noOfTimesPlayed);

			// If no ads than load screen no need for waiting
			LoadInterstitialController(false);		// 1 Load no need to show Ad

            int savedLevel = PlayerPrefs.GetInt(Constants.PREF_SAVED_LEVEL);
            if (savedLevel == 0)
                savedLevel = 1;

            // LOAD SCENE
            Application.LoadLevel(2);
        }

	}
	

	/// <summary>
	/// With showAd false this only requests a new ad when none is loaded. After an ad is shown the
	/// reference is cleared, so the next call requests a fresh one.
	/// </summary>
	private void LoadInterstitialController(bool showAd)
	{
		GameObject objIntersitialControl = GameObject.Find("AdControlIntersitital");

		if(objIntersitialControl != null)
		{
			adInterstitialController = objIntersitialControl.GetComponent<AdInterstitialController>();	

				if (adInterstitialController.interstitial != null  && adInterstitialController.interstitial.IsLoaded())
				{
					if(showAd == true)
					{
						adInterstitialController.ShowIntersitital();
						adInterstitialController.interstitial = null;
					}
				}
				else
				{
					// Need Refresh Ad
					adInterstitialController.RequestIntersitital();
				}


		}
	}
	#region Game Share and Feedback
	
	public void rateGame()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.game.aa");
	}

    public void shareGame()
    {
        Application.LoadLevel(2);
        Debug.Log("Share");
    }
	
	 public void GoToPrisonEscapeGame()
    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.game.prisonescape");
    }
	
	public void GoToTubeEscapeGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.game.tubeescape");
	}
	
	#endregion

	#region Player Level
	
	public void ChangePlayerLevel()
	{
		int levelSelected = 1;


		try
		{
			// This first parse only checks the text. Non-numeric or out-of-range text shows a
			// message and leaves "savedLevel" unchanged.
			int.Parse(levelInput.text);
		}
		catch (System.Exception)
		{
			new MobileNativeMessage("Wrong Level", "Please enter a valid level!");
			return;
		}


		// The checks run in order. With maxLevel 50 and HighestLevel 7, input 9 falls to the third
		// branch and saves 7. Input 60 saves 7 and also sets maxLevel to 7. If HighestLevel was
		// never stored, 0 is saved, and OnGUI shows that as level 1.
		if(int.Parse(levelInput.text)> maxLevel)
		{
			maxLevel = LoadCurrentHighestLevel();
			new MobileNativeMessage("Level not available yet", "Please enter a valid level!");
			levelSelected = maxLevel;
		}
		else if(int.Parse(levelInput.text) < 1)
		{
			new MobileNativeMessage("Wrong Level", "Please enter a valid level!");
			levelSelected = 1;
		}
		else if(int.Parse(levelInput.text) > LoadCurrentHighestLevel())
		{
			levelSelected = LoadCurrentHighestLevel();
			new MobileNativeMessage("Level not available yet", "Please enter a valid level!");
		}
		else
		{
			levelSelected = int.Parse(levelInput.text);
		}
		
		// Save the Level
		PlayerPrefs.SetInt("savedLevel", levelSelected);
		
		
		
	}
	
	private int LoadCurrentHighestLevel()
	{
		int highestLevel =  PlayerPrefs.GetInt("HighestLevel");
		
		return highestLevel;
	}
	
	private bool isLevelAvailable(int selectedLevel)
	{
		
		
		int currentLevel = PlayerPrefs.GetInt("savedLevel");
		
		return true;
	}
	
	#endregion

    #region Intents
    /// <summary>
    /// Builds an Android ACTION_SEND intent carrying Constants.URL_APP_ANDROID as plain text and
    /// starts it from Unity's current activity. Any exception from these Java calls is shown as a
    /// native message.
    /// </summary>
    public void ShareWithoutLogin()
    {
        try
        {

            var intentClass = new AndroidJavaClass("android.content.Intent");
            var intentObject = new AndroidJavaObject("android.content.Intent");
            // The generic Call is used because these Intent setters return the Intent, and that
            // return value is ignored.
            intentObject.Call<AndroidJavaObject>("setAction",
                intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");

            intentObject.Call<AndroidJavaObject>("putExtra",
                intentClass.GetStatic<string>("EXTRA_SUBJECT"),
                "Text Sharing ");
            intentObject.Call<AndroidJavaObject>("putExtra",
                intentClass.GetStatic<string>("EXTRA_TITLE"),
                "Text Sharing ");
            intentObject.Call<AndroidJavaObject>("putExtra",
                intentClass.GetStatic<string>("EXTRA_TEXT"),
                Constants.URL_APP_ANDROID);


            var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");


            currentActivity.Call("startActivity", intentObject);
        }
        catch (Exception e)
        {
            new MobileNativeMessage("ERRORR", e.Message);
        }
    }


    #endregion
}
