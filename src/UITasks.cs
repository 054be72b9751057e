/// <summary>
/// What the modes ask of the pages and what the player chose there.
/// </summary>
[System.Serializable]
public class UITasks
{
	public static string TalkBubble;
	public static bool ActivitiesMenu;
	public static ActivityDef SelectedActivity;
	public static bool SpeakSelected;
	public static bool AwardAchievementEnded;
	public static bool LevelUpEnded;
	public static bool GetFullVersion;
	public static int DoGetFullVersion;
	public static int SelectedEmote;
	public static int PleadChoice;

	static UITasks() { Reset(); }

	public static void Reset()
	{
		TalkBubble = null;
		ActivitiesMenu = false;
		SelectedActivity = null;
		SpeakSelected = false;
		AwardAchievementEnded = false;
		LevelUpEnded = false;
		GetFullVersion = false;
		DoGetFullVersion = -1;
		SelectedEmote = -1;
		PleadChoice = -1;
	}
}
