/*
 * Starts the main menu through the shared loop helpers and checks which buttons are drawn and what
 * each tap prints, and how saved counters, the full-version flag, the platform, config values and
 * a build file change the screen. Taps report their effect as printed lines such as scene, url or
 * advert, so tests compare text. The last two tests follow scene loads frame by frame to check the
 * loader's music fade and that the first MusicPlayer survives later loads.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void MenuDrawsItsButtons()
	{
		Start(Loader.SCENE_MAINMENU);
		string screen = Look();
		foreach (string button in new[] { "Match making", "Unlock full game!", "Help", "Achievements", "Stats", "More apps", "Get full version", "Customise Girlfriend", "Tell a friend" })
			Assert.Contains(" " + button + "\n", screen);
		// A label line is x, y, width, height, text; on a new iPhone save Rate us sits at y 860,
		// and with the full version it moves to 800.
		Assert.Contains("label 440 860 180 60 Rate us", screen);
		Assert.DoesNotContain("Resume", screen);
		Assert.DoesNotContain("Get song", screen);
		Assert.DoesNotContain("Debug", screen);
	}

	[Fact]
	public void ScreenFollowsTheBuild()
	{
		string info = Path.Combine(System.AppContext.BaseDirectory, "Resources", "_BuildInfo.txt");
		File.WriteAllText(info, "build 7");
		try
		{
			// Reading any key fills Config.s_Values again after the constructor cleared it, so the
			// two values below can be written into it.
			Config.GetString("game");
			Config.s_Values["game"] = "mvb";
			Config.s_Values["debug_menu"] = "1";
			GirlAttributes.SetString("Name", "Leo");
			PlayerPrefs.SetInt("CurrentGameVersion", 1);
			InAppPurchaseManager.Get().TestSetFullVersionOwned(true);
			Start(Loader.SCENE_MAINMENU);
			string screen = Look();
			foreach (string shown in new[] { "Resume", " Store", "Customise Boyfriend", "Get song", "Debug", "Tell a friend", "label 440 800 180 60 Rate us", "build 7" })
				Assert.Contains(shown, screen);
			Assert.DoesNotContain("Get full version", screen);
			// Debug is drawn only with the debug_menu value and loads scene 12.
			Assert.Contains("scene 12", Tap("Debug") + Do("wait 12"));
		}
		finally { File.Delete(info); }

		// On Android, Tell a friend and Get song are hidden, and Rate us opens the Android
		// recommend address instead.
		Application.platform = RuntimePlatform.Android;
		Start(Loader.SCENE_MAINMENU);
		Assert.DoesNotContain("Tell a friend", Look());
		Assert.DoesNotContain("Get song", Look());
		Assert.Contains("url http://localhost/recommend_android", Tap("Rate us"));
	}

	[Theory]
	[InlineData("Help", "url http://localhost/help")]
	[InlineData("Tell a friend", "url http://localhost/tell_a_friend")]
	[InlineData("Rate us", "url http://localhost/recommend")]
	[InlineData("More apps", "advert more apps")]
	[InlineData("Match making", "scene 1\nscene 2")]
	[InlineData("Unlock full game!", "scene 1\nscene 14")]
	[InlineData("Get full version", "scene 1\nscene 14")]
	[InlineData("Customise Girlfriend", "scene 1\nscene 14")]
	[InlineData("Achievements", "scene 1\nscene 11")]
	[InlineData("Stats", "scene 1\nscene 8")]
	public void EachButtonDoesItsJob(string button, string result)
	{
		// Twelve frames after the tap are enough for a load to print; scene changes print the
		// loader's scene 1 before the target.
		Start(Loader.SCENE_MAINMENU);
		Assert.Contains(result, (Tap(button) + Do("wait 12")).Replace("\r", ""));
	}

	[Fact]
	public void ReviewPromptOnEvery11thVisit()
	{
		// Starting from 9, the first start shows no prompt and the second does, hiding the menu
		// until Later is tapped. At 21 the next start prompts again and Recommend opens the rating
		// address; a start at 32 afterwards shows no prompt.
		PlayerPrefs.SetInt("VAR_TimesVisitedMainMenu", 9);
		Start(Loader.SCENE_MAINMENU);
		Assert.DoesNotContain("Recommend", Look());
		Start(Loader.SCENE_MAINMENU);
		Assert.Contains("Later", Look());
		Assert.DoesNotContain("Match making", Look());
		Tap("Later");
		Assert.DoesNotContain("Later", Look());
		Assert.Contains("Match making", Look());

		PlayerPrefs.SetInt("VAR_TimesVisitedMainMenu", 21);
		Start(Loader.SCENE_MAINMENU);
		Assert.Contains("url http://localhost/recommend", Tap("Recommend"));
		Assert.Contains("Match making", Look());
		PlayerPrefs.SetInt("VAR_TimesVisitedMainMenu", 32);
		Start(Loader.SCENE_MAINMENU);
		Assert.DoesNotContain("Later", Look());
	}

	[Fact]
	public void NewGameVersionClearsTheSavedPartnerOnce()
	{
		// The first start with no saved version clears the partner, so no Resume, and saves
		// version 1; a name saved again then survives the next start.
		GirlAttributes.SetString("Name", "Mia");
		Start(Loader.SCENE_MAINMENU);
		Assert.DoesNotContain("Resume", Look());
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentGameVersion"));
		GirlAttributes.SetString("Name", "Mia");
		Start(Loader.SCENE_MAINMENU);
		Assert.Contains("Resume", Look());
	}

	[Fact]
	public void EscapeShutsTheStoreAndQuits()
	{
		Start(Loader.SCENE_MAINMENU);
		// After quitting, the loop refuses further commands and Command returns false.
		Assert.Equal("store shut down\nquit\n", Do("key Escape").Replace("\r", ""));
		Assert.False(PlayerLoop.Command("wait 1"));
	}

	[Fact]
	public void InterstitialOncePerVisitAndNotInTheFullVersion()
	{
		// The interstitial shows when the menu starts and not in later frames of the same visit;
		// with the full version none shows.
		Assert.Contains("advert interstitial", Start(Loader.SCENE_MAINMENU));
		Assert.DoesNotContain("advert", Do("wait 5"));
		InAppPurchaseManager.Get().TestSetFullVersionOwned(true);
		Assert.DoesNotContain("advert", Start(Loader.SCENE_MAINMENU) + Do("wait 5"));
	}

	[Fact]
	public void LoaderFadesTheMusicBeforeTheGame()
	{
		// Resume prints the loader's scene 1; ten frames later the music is at half volume, by
		// twenty the MusicPlayer is gone, and the game's scene 4 loads only on the thirtieth
		// frame.
		GirlAttributes.SetString("Name", "Mia");
		PlayerPrefs.SetInt("CurrentGameVersion", 1);
		Start(Loader.SCENE_MAINMENU);
		AudioSource music = (AudioSource)GameObject.Find("MusicPlayer").GetComponent(typeof(AudioSource));
		Assert.Contains("scene 1", Tap("Resume"));
		Do("wait 10");
		Assert.Equal(0.5f, music.volume, 3);
		Assert.DoesNotContain("scene", Do("wait 10"));
		Assert.Null(GameObject.Find("MusicPlayer"));
		Assert.DoesNotContain("scene", Do("wait 9"));
		Assert.Contains("scene 4", Do("wait 1"));
	}

	[Fact]
	public void MusicLivesThroughSceneLoadsOneAtATime()
	{
		// Match making keeps the same MusicPlayer object; loading the menu again prints only scene
		// 10, and one frame later the static instance and the found object are still the first.
		Start(Loader.SCENE_MAINMENU);
		MusicPlayer first = MusicPlayer.s_MusicPlayer;
		Tap("Match making");
		Assert.Contains("scene 2", Do("wait 12"));
		Assert.Same(first.gameObject, GameObject.Find("MusicPlayer"));
		Loader.DoLoad(Loader.SCENE_MAINMENU, false);
		Assert.Equal("scene 10", Do("wait 1").Trim());
		Do("wait 1");
		Assert.Same(first, MusicPlayer.s_MusicPlayer);
		Assert.Same(first.gameObject, GameObject.Find("MusicPlayer"));
	}
}
