/// <summary>
/// What the modes ask of the girl's motor system and what it reports back.
/// </summary>
[System.Serializable]
public class MotorTasks
{
	/// <summary>
	/// A mode sets a line here; the motor system speaks it and empties it once 0.05 s per character
	/// have passed, and modes wait for that empty value.
	/// </summary>
	public static string Speak;
	/// <summary>
	/// The line spoken last; the emote mode scores the player's emote from its EmoteFeedbacks.
	/// </summary>
	public static DialogueEntry LastGirlStatement;
	/// <summary>
	/// Set together with ReactAnimation; the motor system clears it once that clip has played to
	/// its end.
	/// </summary>
	public static bool DoReact;
	public static string ReactAnimation;
	public static int ScoreChange;
	public static bool Celebrate;
	public static string LastStatsId;
	public static int OutfitIndex;
	public static bool JustReturned;
	public static bool AllowInteraction;
	public static string CutsceneText;
	public static string CutsceneImageName;
	private static int s_SelectedActivityIndex;

	/// <summary>
	/// The static constructor applies Reset's defaults, -1 meaning no outfit or activity chosen,
	/// before first use.
	/// </summary>
	static MotorTasks() { Reset(); }

	public static int GetSelectedActivityIndex() { return s_SelectedActivityIndex; }
	public static void SetSelectedActivityIndex(int index) { s_SelectedActivityIndex = index; }

	public static void Reset()
	{
		Speak = null;
		LastGirlStatement = null;
		DoReact = false;
		ReactAnimation = null;
		ScoreChange = 0;
		Celebrate = false;
		LastStatsId = null;
		OutfitIndex = -1;
		JustReturned = false;
		AllowInteraction = true;
		CutsceneText = null;
		CutsceneImageName = null;
		s_SelectedActivityIndex = -1;
	}
}
