using UnityEngine;

[System.Serializable]
public class Build
{
	/// <summary>
	/// Reads the build's settings; Config keeps them, so later calls do nothing.
	/// </summary>
	public static void InitialiseBuild() { Config.GetString("game"); }

	public static bool IsMVG() { return Config.GetString("game") == "mvg"; }
	public static bool IsMVB() { return Config.GetString("game") == "mvb"; }
	public static bool IsAndroidBuild() { return Application.platform == RuntimePlatform.Android; }
	public static bool GetDebugMenuEnabled() { return Config.GetInt("debug_menu") == 1; }
	public static string GetGameTitle() { return Config.GetString("game_title"); }

	/// <summary>
	/// Free until the store says the full version is owned.
	/// </summary>
	public static bool IsFreeVersion() { return !InAppPurchaseManager.Get().IsFullVersionOwned(); }

	public static bool ShouldJumpToBuyCheck()
	{
		return IsFreeVersion() && GirlAttributes.GetInt("TotalTurns") >= Config.GetInt("lite_max_turns");
	}
}
