using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Achievements
{
	// Id, title, the stat it counts and the threshold that wins it.
	private static string[,] s_Table =
	{
		{ "FirstDate", "First date", "GirlsDated", "1" },
		{ "TenDays", "Ten days of dating", "DaysDated", "10" },
		{ "ThreeBlondes", "Three blondes in a row", "BlondeInARow", "3" },
		{ "ToldSomeone", "Told a friend", "TellSomeone", "1" },
	};

	/// <summary>
	/// Titles won and not yet shown, oldest first.
	/// </summary>
	public static List<string> s_Awarded = new List<string>();

	public static void Update()
	{
		for (int i = 0; i < s_Table.GetLength(0); i++)
		{
			string key = "Achievement_" + s_Table[i, 0];
			if (PlayerPrefs.GetInt(key) == 0 && Stats.Get(s_Table[i, 2]) >= int.Parse(s_Table[i, 3]))
			{
				PlayerPrefs.SetInt(key, 1);
				s_Awarded.Add(s_Table[i, 1]);
				GameTasks.DoAwardAchievement = true;
			}
		}
	}

	public static bool HasAwardedAchievements() { return s_Awarded.Count > 0; }
}
