/*
 * Keeps integer play counters in PlayerPrefs under "Stat_" plus the id, and a counter never set
 * reads 0. The Add helpers raise a counter by one and the Clear helpers zero the in-a-row streaks.
 * Achievements compares these counters with its thresholds.
 */
using UnityEngine;

[System.Serializable]
public class Stats
{
	public static int Get(string id) { return PlayerPrefs.GetInt("Stat_" + id); }
	/// <summary>
	/// Reads, then writes the value plus one, so a counter at 2 becomes 3.
	/// </summary>
	public static void Increment(string id) { PlayerPrefs.SetInt("Stat_" + id, Get(id) + 1); }
	public static void AddDayDated() { Increment("DaysDated"); }
	public static void AddGirlDated() { Increment("GirlsDated"); }
	public static void AddTellSomeone() { Increment("TellSomeone"); }
	public static void AddBlondeInARow() { Increment("BlondeInARow"); }
	public static void ClearBlondesInARow() { PlayerPrefs.SetInt("Stat_BlondeInARow", 0); }
	public static void AddBrunetteInARow() { Increment("BrunetteInARow"); }
	public static void ClearBrunettesInARow() { PlayerPrefs.SetInt("Stat_BrunetteInARow", 0); }
	public static void AddRedHairInARow() { Increment("RedHairInARow"); }
	public static void ClearRedHairInARow() { PlayerPrefs.SetInt("Stat_RedHairInARow", 0); }
}
