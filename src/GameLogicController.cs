using UnityEngine;

[System.Serializable]
public class GameLogicController : LogicController
{
	// Singleton Object Member Variables.
	public static GameLogicController s_Instance;

	/// <summary>
	/// Private so that the only instance comes from Instance(), which creates it lazily on first
	/// call.
	/// </summary>
	private GameLogicController() {}

	/// <summary>
	/// Registers every game mode against its id and starts in Initial; each mode must be registered
	/// before SetLogicMode can switch to it.
	/// </summary>
	public override bool Initialise()
	{
		base.Initialise();
		// Allocate any member objects in the function parent Initialise. Modes may use this as a constructor rather.
		
		// No longer have a way of getting Unity to hibernate the VO Cache speaking subsystem.
		MotorTasks.Speak = null;

		RegisterMode(new GameMode_Initial(), GameModes.Initial);
		RegisterMode(new GameMode_GirlStatement(), GameModes.GirlStatement);
		RegisterMode(new GameMode_PlayerEmote(), GameModes.PlayerEmote);
		RegisterMode(new GameMode_EmoteFeedback(), GameModes.EmoteFeedback);
		RegisterMode(new GameMode_ActivitySelect(), GameModes.ActivitySelect);
		RegisterMode(new GameMode_ActivityFeedback(), GameModes.ActivityFeedback);
		RegisterMode(new GameMode_LevelUp(), GameModes.LevelUp);
		RegisterMode(new GameMode_Breakup(), GameModes.Breakup);
		RegisterMode(new GameMode_AwardAchievement(), GameModes.AwardAchievement);
		RegisterMode(new GameMode_GetFullVersion(), GameModes.GetFullVersion);
		RegisterMode(new GameMode_GetFullVersionFeedback(), GameModes.GetFullFeedback);
		RegisterMode(new GameMode_Plead(), GameModes.Plead);
		RegisterMode(new GameMode_DailyReward(), GameModes.DailyReward);
		RegisterMode(new GameMode_OfferCoins(), GameModes.OfferCoins);
		RegisterMode(new GameMode_Outfit(), GameModes.Outfit);
		// Initial must be set last, after all modes exist, because its Update immediately switches
		// to DailyReward or ActivityFeedback.
		SetLogicMode(GameModes.Initial);
		return false;
	}

	public virtual void OnGUI()
	{
		// The cast assumes every registered mode derives from GameLogicMode, which holds for all
		// modes registered above.
		GameLogicMode mode = (GameLogicMode)GetCurrentMode();
		mode.OnGUI();
	}

		// Singleton Object Functions.
	public static GameLogicController Instance()
	{
		// Lazily created and not thread-guarded; Unity calls these from the main thread only.
		if (s_Instance == null) s_Instance = new GameLogicController();
		return s_Instance;
	}
	
	public static int CurrentModeIdS()
	{
		return Instance().CurrentModeId();
	}
}
