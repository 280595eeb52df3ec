/*
 * Drives the menu through the console host's OpenMenu and RunFrame, and checks the play label,
 * sound icon, quitting, store links, level entry, sharing and ads against saved prefs and printed
 * output. Each test starts from a reset engine with console output captured. Press sends one
 * handler and then runs a frame, returning only what that press printed.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the engine stand-in's state is static.
public class MenuTests
{
	StringWriter output = new StringWriter();
	GuiController gui;

	/// <summary>
	/// Saved prefs, scene objects and the loaded level are cleared before the menu opens, so its
	/// Start reads empty prefs. Output is captured before opening, so the banner line printed then
	/// is kept for the ad test.
	/// </summary>
	public MenuTests()
	{
		PlayerPrefs.DeleteAll();
		GameObject.all.Clear();
		Application.loadedLevel = 0;
		Console.SetOut(output);
		gui = Program.OpenMenu();
	}

	/// <summary>
	/// The buffer is cleared first so the result holds only this press and its frame, in the same
	/// order as a typed command in Program.
	/// </summary>
	string Press(string handler)
	{
		output.GetStringBuilder().Clear();
		gui.gameObject.SendMessage(handler);
		Program.RunFrame(gui);
		return output.ToString();
	}

	string PlayLabel()
	{
		return gui.btnPlay.GetComponent<Text>().text;
	}

	string SoundIcon()
	{
		return gui.btnChangeSoundStatus.image.sprite.name;
	}

	/// <summary>
	/// The label follows the saved level on every frame, and it reads level 1 when no level was
	/// saved.
	/// </summary>
	[Fact]
	public void PlayLabelShowsTheSavedLevel()
	{
		Program.RunFrame(gui);
		Assert.Equal("PLAY - LVL 1", PlayLabel());
		PlayerPrefs.SetInt("savedLevel", 4);
		Program.RunFrame(gui);
		Assert.Equal("PLAY - LVL 4", PlayLabel());
	}

	[Fact]
	public void SoundIconAtStartFollowsTheSavedStatus()
	{
		Assert.Equal("sound_on", SoundIcon());
		PlayerPrefs.SetString("soundStatus", "Off");
		gui = Program.OpenMenu();
		Assert.Equal("sound_off", SoundIcon());
	}

	/// <summary>
	/// With no saved status the icon starts on, so the first press saves Off and the second saves
	/// On.
	/// </summary>
	[Fact]
	public void SoundButtonTogglesFromNoSavedStatus()
	{
		Press("ChangeSoundStatus");
		Assert.Equal("sound_off", SoundIcon());
		Assert.Equal("Off", PlayerPrefs.GetString("soundStatus"));
		Press("ChangeSoundStatus");
		Assert.Equal("sound_on", SoundIcon());
		Assert.Equal("On", PlayerPrefs.GetString("soundStatus"));
	}

	[Fact]
	public void EscapeQuits()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Input.keyDown = KeyCode.Escape;
		Program.RunFrame(gui);
		Assert.True(quit);
	}

	[Theory]
	[InlineData("rateGame", "id=com.game.aa")]
	[InlineData("GoToPrisonEscapeGame", "id=com.game.prisonescape")]
	[InlineData("GoToTubeEscapeGame", "id=com.game.tubeescape")]
	public void StoreLinksOpenTheirPages(string handler, string page)
	{
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?" + page, Press(handler));
	}

	[Fact]
	public void ShareGameLoadsLevel2()
	{
		Press("shareGame");
		Assert.Equal(2, Application.loadedLevel);
	}

	/// <summary>
	/// A second opening keeps the same two ad objects and adds no duplicates, yet the banner is
	/// shown again.
	/// </summary>
	[Fact]
	public void OpeningTheMenuKeepsOneAdObjectOfEachAndShowsTheBanner()
	{
		Assert.Contains("Banner shown at Top", output.ToString());
		GameObject[] ads = { GameObject.Find("AdControlBanner"), GameObject.Find("AdControlIntersitital") };
		output.GetStringBuilder().Clear();
		gui = Program.OpenMenu();
		Assert.Contains("Banner shown at Top", output.ToString());
		Assert.Single(GameObject.all, o => o.name == "AdControlBanner");
		Assert.Single(GameObject.all, o => o.name == "AdControlIntersitital");
		Assert.Equal(ads, new[] { GameObject.Find("AdControlBanner"), GameObject.Find("AdControlIntersitital") });
	}

	/// <summary>
	/// Plays one and two load level 2. The third shows the ad instead, resets the count to 0 and
	/// leaves no held ad. The fourth loads level 2 again and requests a new ad.
	/// </summary>
	[Fact]
	public void EveryThirdPlayShowsTheInterstitialInsteadOfLoadingTheGame()
	{
		AdInterstitialController ads = GameObject.Find("AdControlIntersitital").GetComponent<AdInterstitialController>();
		for(int i = 0; i < 2; i++)
		{
			Assert.Contains("LoadLevel 2", Press("startPlay"));
		}
		string third = Press("startPlay");
		Assert.Contains("Interstitial shown", third);
		Assert.DoesNotContain("LoadLevel", third);
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.PREF_SAVED_NO_OF_PLAYS));
		Assert.Null(ads.interstitial);
		Assert.Contains("LoadLevel 2", Press("startPlay"));
		Assert.True(ads.interstitial.IsLoaded());
	}

	/// <summary>
	/// With highest level 7 and saved level 3: 5 is saved as typed; 9 and 101 save 7 with a notice;
	/// 0 saves 1; text that is not a number leaves 3. The empty message matches any output.
	/// </summary>
	[Theory]
	[InlineData("5", 5, "")]
	[InlineData("9", 7, "Level not available yet")]
	[InlineData("101", 7, "Level not available yet")]
	[InlineData("0", 1, "Wrong Level")]
	[InlineData("abc", 3, "Wrong Level")]
	[InlineData("", 3, "Wrong Level")]
	public void ChangePlayerLevelSavesAnAvailableLevel(string typed, int saved, string message)
	{
		PlayerPrefs.SetInt("HighestLevel", 7);
		PlayerPrefs.SetInt("savedLevel", 3);
		gui.levelInput.text = typed;
		Assert.Contains(message, Press("ChangePlayerLevel"));
		Assert.Equal(saved, PlayerPrefs.GetInt("savedLevel"));
		Assert.Equal("PLAY - LVL " + saved, PlayLabel());
	}

	[Fact]
	public void ShareWithoutLoginStartsASendIntentWithTheStorePage()
	{
		Assert.Contains("startActivity: android.content.Intent setAction(android.intent.action.SEND) setType(text/plain)", Press("ShareWithoutLogin"));
		Assert.Contains("putExtra(android.intent.extra.TEXT, " + Constants.URL_APP_ANDROID + ")", output.ToString());
	}
}
