/*
 * Builds the title menu into two groups of controls, the main menu and a recommend prompt, and
 * SetRecommendActive shows one group while hiding the other. Awake prepares middleware, build
 * settings and the UI system, clears the saved name after a version change, builds the controls,
 * hides the prompt, and then may show it. Each Update polls the named buttons in a fixed order,
 * and at most one action runs per frame. Only in a frame with no click does it refresh visibility,
 * update the UI and handle Escape.
 */
using System;
using UnityEngine;

[Serializable]
public class MainScreenController : MonoBehaviour
{
	private bool m_RecommendActive = false;
	private UnityScript.Lang.Array m_MainControls = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array m_RecommendControls = new UnityScript.Lang.Array();
	private bool m_ShownChartboost = false;
	public bool firstTimeAround = true;
	public Vector2 lastButtonPos;
	public TextAsset buildVersion;

	//--------------------------
	// MEMBER FUNCTIONS
	//--------------------------
	public virtual void DoRecommend()
	{
		// Once recommended, CheckRecommend never shows the prompt again.
		PlayerPrefs.SetInt("RecommendedGame", 1);
		string url = Config.GetString("url_recommend");
		if (Application.platform == RuntimePlatform.Android)
		{
			url = Config.GetString("url_recommend_android");
		}
		Application.OpenURL(url);
		this.SetRecommendActive(false);
	}

	public virtual void CheckRecommend()
	{
		// Visits are counted in PlayerPrefs across sessions, but only while the prompt has never
		// been accepted and the build is not Android. The prompt appears on visits 11, 22, 33 and
		// so on.
		if (PlayerPrefs.GetInt("RecommendedGame") != 1 && Build.IsAndroidBuild() == false)
		{
			string lbl = "VAR_TimesVisitedMainMenu";
			int times = PlayerPrefs.GetInt(lbl);
			times++;
			PlayerPrefs.SetInt(lbl, times);
			if ((times % 11) == 0)
			{
				this.SetRecommendActive(true);
			}
		}
	}
	
	public virtual void SetRecommendActive(bool active)
	{
		this.m_RecommendActive = active;
		if (active)
		{
			this.SetMainControlsVisible(false);
			this.SetRecommendControlsVisible(true);
		}
		else
		{
			this.SetMainControlsVisible(true);
			this.SetRecommendControlsVisible(false);
		}
	}

	public virtual void CheckInvalidate()
	{
		int gameVersion = Config.GetInt("game_version");
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run with a positive
		// configured version also clears the saved name.
		if (PlayerPrefs.GetInt("CurrentGameVersion") < gameVersion)
		{
			GirlAttributes.SetString("Name", string.Empty);
			PlayerPrefs.SetInt("CurrentGameVersion", gameVersion);
		}
	}

	public virtual void TellAFriend()
	{
		string url = Config.GetString("url_tell_a_friend");
		Application.OpenURL(url);
		Stats.AddTellSomeone();
	}

	public virtual void GetSong()
	{
		string url = Config.GetString("url_get_song");
		Application.OpenURL(url);
	}

	public virtual void GetHelp()
	{
		string url = Config.GetString("url_help");
		Application.OpenURL(url);
	}

	public virtual void SetMainControlsVisible(bool visible)
	{
		for (int i = 0; i < this.m_MainControls.length; i++)
		{
			UIControl control = (UIControl)this.m_MainControls[i];
			control.SetVisible(visible);
		}
	}

	public virtual void SetRecommendControlsVisible(bool visible)
	{
		for (int i = 0; i < this.m_RecommendControls.length; i++)
		{
			UIControl control = (UIControl)this.m_RecommendControls[i];
			control.SetVisible(visible);
		}
	}

	public virtual UIControl AddControl(string controlName, UnityScript.Lang.Array array)
	{
		// A null control from the factory is neither registered nor stored, and null is returned.
		UIControl scriptableControl = UIControlFactory.Instance().CreateControl(controlName);
		if (scriptableControl != null)
		{
			UISystem.AddControl(scriptableControl);
			array.Add(scriptableControl);
		}
		return scriptableControl;
	}

	public virtual UIControl AddMainControl(string controlName)
	{
		return this.AddControl(controlName, this.m_MainControls);
	}

	public virtual UIControl AddRecommendControl(string controlName)
	{
		return this.AddControl(controlName, this.m_RecommendControls);
	}

	public virtual UIControl AddMainButton(string controlName)
	{
		UIControl_Button control = (UIControl_Button)this.AddMainControl(controlName);
		// The first button keeps its authored position. Each later one is placed at the previous
		// button position plus 0.82222223 times its own height along y; a height of 60 gives a
		// step of about 49.33.
		if (firstTimeAround)
		{
			lastButtonPos = control._GetPos();
			firstTimeAround = false;
		}
		else
		{
			float height = control.GetDimensions().height;
			lastButtonPos += new Vector2(0, 0.82222223f * height);
			control._SetPos(lastButtonPos);
		}
		return control;
	}

	public virtual void Awake()
	{
		Middleware.Update(this);
		Build.InitialiseBuild();
		UISystem.Initialise();
		this.CheckInvalidate();
		this.AddUIElements();
		this.SetRecommendActive(false);
		this.CheckRecommend();
		MusicJukebox.ClearPlayedInitialMusic();
		DailyRewardChecker.StartCheck();
	}
	
	public virtual void AddUIElements()
	{
		// Starts from an empty UI system so only the controls added below are registered.
		UISystem.RemoveAllControls();

		this.AddMainControl("Title_Screen");
		if (Build.GetDebugMenuEnabled())
		{
			this.AddMainControl("Debug_Options");
		}
		
		if (Build.IsAndroidBuild() == false)
		{
			this.AddMainControl("Title_TellAFriend");
		}
		if (Build.IsMVB() && Build.IsAndroidBuild() == false)
		{
			this.AddMainControl("Title_GetSong");
		}
		this.AddMainButton("Title_Screen_MatchMaking");
		// Resume appears only when a game can be resumed; otherwise the next button takes its slot
		// in the stack.
		if (GirlAttributes.CanResumeGame())
		{
			this.AddMainButton("Title_Screen_Resume");
		}
		this.AddMainButton("Title_Screen_Store");
		this.AddMainButton("Title_Screen_Help");
		this.AddMainButton("Title_Screen_Achievements");
		this.AddMainButton("Title_Screen_Stats");
		this.AddMainControl("Title_Screen_More_Apps");
		if (Build.IsFreeVersion())
		{
			this.AddMainControl("Title_Screen_Lite_Button");
			this.AddMainControl("Title_Screen_Rate_Us");
			var lastButton = UISystem.GetControlByName("Title_Screen_Rate_Us");
			if (lastButton != null)
			{
				// In free builds the rate button's rectangle is shifted by its own height along y.
				var dim = lastButton.GetDimensions();
				dim.y += dim.height;
				lastButton.SetDimensions(dim);
			}
		}
		else
		{
			this.AddMainControl("Title_Screen_Rate_Us");
		}
		// The customise button also appears in free builds, where Update sends it to the store
		// instead of the editor.
		if (GirlAttributes.CanResumeGame() || Build.IsFreeVersion())
		{
			UIControl_TextButton custButton = (UIControl_TextButton)this.AddMainButton("Title_Screen_Customise");
			if (Build.IsMVG())
			{
				custButton.SetText(custButton.GetText() + " Girlfriend");
			}
			else
			{
				custButton.SetText(custButton.GetText() + " Boyfriend");
			}
		}
		this.AddRecommendControl("Stats_Background");
		this.AddRecommendControl("Title_Screen_Recommend");
		this.AddRecommendControl("Title_Screen_Recommend_Later");
		var recText = (UIControl_Text)this.AddRecommendControl("Title_Screen_Recommend_Text");
		recText.SetText(            "Did you have fun with your\n"
		                    	+ (Build.IsMVG() ? "Virtual Girlfriend?\n\n" : "Virtual Boyfriend?\n\n")
		                        + "If you found this game cool,\n"
		                        + "please leave a positive review \n"
		                        + "on the App Store to encourage\n"
		                        + "other users to download it and\n"
		                        + "to help us keep bringing you\n"
		                        + "cool updates!\n");
		// Free builds relabel the store button.
		if (Build.IsFreeVersion())
		{
			UIControl_TextButton storeButton = (UIControl_TextButton)UISystem.GetControlByName("Title_Screen_Store");
			storeButton.SetText("Unlock full game!");
		}
	}

	public virtual bool ButtonClicked(string name)
	{
		UIControl_Button control = (UIControl_Button)UISystem.GetControlByName(name);
		// Names never registered, such as buttons skipped on some builds, simply return false.
		return control != null && control.ClickedOnce();
	}
	
	public virtual void Update()
	{
		Middleware.Update(this);
		// The fullscreen advert is requested once per controller instance; adverts are disabled
		// before the request for non-free builds.
		if (!this.m_ShownChartboost)
		{
			Adverts.disableAds = !Build.IsFreeVersion();
			Adverts.ShowFullscreen("interstitial");
			m_ShownChartboost = true;
		}
		LevelChecker.Update();
		MotorTasks.OutfitIndex = -1;
		// The order of this chain sets priority: only the first clicked button in the list is
		// handled, and the UI update at the end is skipped that frame.
		if (ButtonClicked("Title_TellAFriend"))
		{
			TellAFriend();
		}
		else if (ButtonClicked("Title_GetSong"))
		{
			GetSong();
		}
		else if (ButtonClicked("Title_Screen_Lite_Button"))
		{
			Loader.DoLoad(Loader.SCENE_STORE);
		}
		else if (ButtonClicked("Title_Screen_More_Apps"))
		{
			Adverts.ShowMoreApps();
		}
		else if (ButtonClicked("Title_Screen_Resume"))
		{
			// Task queues are reset and JustReturned is set before the game scene loads.
			LoaderBackgroundImage.SetUseSpecificNextTime();
			MotorTasks.Reset();
			UITasks.Reset();
			MotorTasks.JustReturned = true;
			Loader.DoLoad(Loader.SCENE_GAME);
		}
		else if (ButtonClicked("Title_Screen_MatchMaking"))
		{
			Loader.DoLoad(Loader.SCENE_MATCHMAKING);
		}
		else if (ButtonClicked("Title_Screen_Help"))
		{
			GetHelp();
		}
		else if (ButtonClicked("Debug_Options"))
		{
			Loader.DoLoad(Loader.SCENE_DEBUG);
		}
		else if (ButtonClicked("Title_Screen_Customise"))
		{
			if (Build.IsFreeVersion())
			{
				Loader.DoLoad(Loader.SCENE_STORE);
			}
			else
			{
				Loader.DoLoad(Loader.SCENE_CHARACTEREDITOR);
			}
		}
		else if (ButtonClicked("Title_Screen_Achievements"))
		{
			Loader.DoLoad(Loader.SCENE_ACHIEVEMENTS);
		}
		else if (ButtonClicked("Title_Screen_Store"))
		{
			Loader.DoLoad(Loader.SCENE_STORE);
		}
		else if (ButtonClicked("Title_Screen_Recommend_Later"))
		{
			SetRecommendActive(false);
		}
		else if (ButtonClicked("Title_Screen_Recommend"))
		{
			DoRecommend();
		}
		else if (ButtonClicked("Title_Screen_Stats"))
		{
			Loader.DoLoad(Loader.SCENE_STATS, true);
		}
		else if (ButtonClicked("Title_Screen_Rate_Us"))
		{
			DoRecommend();
		}
		else
		{
			// Re-applies the current group visibility in every frame with no click.
			SetRecommendActive(m_RecommendActive);
			LevelChecker.Update();
			UISystem.Update();
			// Escape shuts down the purchase manager before quitting.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				InAppPurchaseManager.Get().Shutdown();
				Application.Quit();
			}
		}
	}

	public virtual void OnDisable()
	{
		UISystem.Shutdown();
	}
	
	public virtual void OnApplicationPause(bool pause)
	{
		// Pass events onto Middleware
		if (pause)
			Middleware.OnPause();
		else
			Middleware.OnResume();
	}

	public virtual void OnGUI()
	{
		if (Build.GetDebugMenuEnabled())
		{
			if (buildVersion == null)
			{
				// Loaded once and cached in the field, then drawn only while the debug menu is
				// enabled.
				buildVersion = Resources.Load("_BuildInfo") as TextAsset;
			}
			if (buildVersion != null)
			{
				MYGUI.Label(new Rect(90, Screen.height - 25, Screen.width, 25), buildVersion.text);
			}
		}
	}
}
