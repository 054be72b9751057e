/// <summary>
/// Flags that score and achievement checks raise for the modes to act on; Reset clears all three.
/// </summary>
[System.Serializable]
public class GameTasks
{
	public static bool DoBreakup;
	public static bool DoLevelUp;
	public static bool DoAwardAchievement;

	public static void Reset()
	{
		DoBreakup = false;
		DoLevelUp = false;
		DoAwardAchievement = false;
	}
}
