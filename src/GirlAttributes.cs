using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The current partner; every value is saved through PlayerPrefs at once, under its own key.
/// </summary>
[System.Serializable]
public class GirlAttributes
{
	private static string[] s_DialogueTypeNames = { "Sweet", "Wild", "Smart" };
	/// <summary>
	/// Kept for the character renderer.
	/// </summary>
	public static bool s_FacialMapping;

	public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }
	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
	public static string GetString(string key) { return PlayerPrefs.GetString(key); }
	public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }

	public static bool CanResumeGame() { return GetString("Name").Length > 0; }

	/// <summary>
	/// A new relationship with the current partner.
	/// </summary>
	public static void InitDefaultDynamic()
	{
		SetInt("Score", 0);
		SetInt("Level", 1);
		SetInt("Mood", MoodTypes.Intro);
		SetInt("TotalTurns", 0);
		SetString("Outfits", "");
		SetString("Flags", "");
		SetUseZVirus(false);
		SetVampireEnabled(false);
		SetOnVacation(false);
	}

	public static void Reset()
	{
		InitDefaultDynamic();
		SetString("Name", "");
		SetInt("HairColor", 0);
		SetInt("DialogueType", 0);
	}

	public static int GetLevel() { return PlayerPrefs.GetInt("Level", 1); }
	public static int GetMood() { return GetInt("Mood"); }
	public static int GetDialogueTypeIndex() { return GetInt("DialogueType"); }
	public static int GetDialogueTypeMask() { return 1 << GetDialogueTypeIndex(); }

	/// <summary>
	/// Moves the score; reaching the level's hundreds raises the level, below -50 she breaks up.
	/// </summary>
	public static void ProcessScoreChange(int delta)
	{
		int score = GetInt("Score") + delta;
		SetInt("Score", score);
		SetInt("Mood", delta >= 0 ? MoodTypes.Happy : MoodTypes.Unhappy);
		if (score >= GetLevel() * 100)
		{
			SetInt("Level", GetLevel() + 1);
			GameTasks.DoLevelUp = true;
		}
		if (score < -50)
		{
			SetInt("Mood", MoodTypes.Breakup);
			GameTasks.DoBreakup = true;
		}
	}

	// Outfits and flags are saved as space-separated lists.
	private static void AddToList(string key, string item)
	{
		if (!(" " + GetString(key) + " ").Contains(" " + item + " ")) SetString(key, (GetString(key) + " " + item).Trim());
	}

	private static void RemoveFromList(string key, string item)
	{
		SetString(key, (" " + GetString(key) + " ").Replace(" " + item + " ", " ").Trim());
	}

	public static void AddUniqueOutfit(int outfit) { AddToList("Outfits", outfit.ToString()); }
	public static void SetSpreadsheetFlag(string flag) { AddToList("Flags", flag); }
	public static void ClearSpreadsheetFlag(string flag) { RemoveFromList("Flags", flag); }
	public static void SetUseZVirus(bool b) { SetInt("ZVirus", b ? 1 : 0); }
	public static void SetVampireEnabled(bool b) { SetInt("Vampire", b ? 1 : 0); }
	public static void SetOnVacation(bool b) { SetInt("OnVacation", b ? 1 : 0); }
	public static void ResetBoneMods() { SetString("BoneMods", ""); }
	public static void SetFacialMapping(bool b) { s_FacialMapping = b; }

	/// <summary>
	/// The activities she scores highest and those she scores below zero, the first two of each
	/// unless all; each line starts with prefix.
	/// </summary>
	public static string GetLikesDislikesString(string prefix, bool all)
	{
		List<string> likes = new List<string>();
		List<string> dislikes = new List<string>();
		int type = GetDialogueTypeIndex();
		int best = 1;
		foreach (ActivityDef activity in ActivitySheet.Instance().GetActivities()) best = Mathf.Max(best, activity.ComputeScoreChange(type, activity.Special));
		foreach (ActivityDef activity in ActivitySheet.Instance().GetActivities())
		{
			int score = activity.ComputeScoreChange(type, activity.Special);
			if (score == best) likes.Add(activity.Name);
			if (score < 0) dislikes.Add(activity.Name);
		}
		return prefix + "Likes: " + string.Join(", ", likes.Take(all ? likes.Count : 2)) + "\n"
			+ prefix + "Dislikes: " + string.Join(", ", dislikes.Take(all ? dislikes.Count : 2));
	}

	public static string GirlInfoLeftString() { return "Hair: " + (HairColour)GetInt("HairColor"); }

	public static string GirlInfoRightString()
	{
		return "Type: " + s_DialogueTypeNames[GetDialogueTypeIndex()] + "\nLevel: " + GetLevel();
	}
}
