/*
 * Runs the main game scene as a Unity component. The constructor resets the shared task flags,
 * sets up the mode controller and creates the page manager. Start builds the character, motor
 * system, cameras, audio and UI pages, and Update then ticks them once per frame in a fixed order.
 * The character is held in a static field so that modes can reach it through GetCharacter. It is
 * null before Start and again after OnDisable.
 */
using UnityEngine;

[System.Serializable]
public class GameController : MonoBehaviour 
{
	private GirlMotorSystem m_GirlMotorSystem;
	private UIPageManager m_PageManager;
	private static Character s_Character;

	public GameController()
	{
		UITasks.Reset();
		GameTasks.Reset();
		
		GameLogicController.Instance().Initialise();
		
		m_PageManager = new UIPageManager();
	}
	
	public static Character GetCharacter()
	{
		return s_Character;
	}
	
	public static void ResetStateForNewGame()
	{
		GirlAttributes.InitDefaultDynamic();

		MotorTasks.Reset();
		UITasks.Reset();
	}
	
	public virtual void Start()
	{
		Analytics.LogEvent("Game main scene");
		
		m_GirlMotorSystem = new GirlMotorSystem();
		
		CharacterAttributes attributes = new CharacterAttributes();
		// The outfit index comes from MotorTasks, so an outfit chosen earlier, such as by an
		// activity, is applied when the scene starts.
		s_Character = new Character(attributes, MotorTasks.OutfitIndex);
		m_GirlMotorSystem.SetCharacter(s_Character);
		
		PositionCamera.DoPosition();
		
		UISystem.Initialise();
		FreeCamera.Initialise(Camera.main);
		Environment.Initialise();
		
		VOPlayer.Initialise();
		MusicJukebox.Initialise();

		m_PageManager.AddPage(new UIPage_GirlInfo());
		m_PageManager.AddPage(new UIPage_GameOver());
		m_PageManager.AddPage(new UIPage_PlayerEmote());
		m_PageManager.AddPage(new UIPage_MenuBar());
		m_PageManager.AddPage(new UIPage_Heart());
		m_PageManager.AddPage(new UIPage_Activities());
		m_PageManager.AddPage(new UIPage_TalkBubble());
		m_PageManager.AddPage(new UIPage_LevelUp());
		m_PageManager.AddPage(new UIPage_GetFullVersion());
		m_PageManager.AddPage(new UIPage_Achievement());
		m_PageManager.AddPage(new UIPage_Plead());
		m_PageManager.Initialise();
	}
	
	public virtual void OnDisable()
	{
		Environment.Shutdown();
		if (m_PageManager != null) m_PageManager.Shutdown();
		UISystem.Shutdown();
		
		if (s_Character != null) 
		{
			s_Character.Shutdown();
			s_Character = null;
		}
		
		MusicJukebox.Shutdown();
	}

	public virtual void Update() 
	{
		Middleware.Update(this);
		
		// In the editor, a throw when looking up activity 0 is taken to mean the sheet was never
		// parsed. The boot scene is then loaded and the rest of this frame is skipped.
		if(Application.isEditor)
		{
		    try
		    {
			    ActivitySheet.Instance().GetActivityByIndex(0);
			}
			catch(System.Exception)
			{
				Debug.LogWarning("ActivitySheet not parsed. Loading Boot.");
				Loader.DoLoad(Loader.SCENE_BOOT);
				return;
			}
		}
		
		if(s_Character != null) s_Character.Update();
		TouchDetector.DoUpdate();
		GameLogicController.Instance().Update();
		m_GirlMotorSystem.Update();
		m_PageManager.Update();
		
		// The free camera is updated while interaction is disallowed, and the fixed camera
		// otherwise.
		if(!MotorTasks.AllowInteraction) FreeCamera.Update();
		else FixedCamera.Update();
		
		UISystem.Update();
		MusicJukebox.Update();
	}

	public virtual void LateUpdate() 
	{
		// Do this here so we can ensure the head target has moved up.
		HeadTracking.DoUpdate();
	}

	public virtual void OnGUI()
	{
		GameLogicController.Instance().OnGUI();
		HudSystem.DoGUI();
		FPSCount.DoGUI();
		OnScreenDebug.DoGUI();
	}

	public virtual void OnApplicationPause(bool pause)
	{
		if(pause) Middleware.OnPause();
		else Middleware.OnResume();
	}
}
