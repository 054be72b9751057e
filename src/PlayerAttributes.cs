using UnityEngine;

[System.Serializable]
public class PlayerAttributes
{
	/// <summary>
	/// A new player has 100 coins.
	/// </summary>
	public static int GetMoney() { return PlayerPrefs.GetInt("Money", 100); }

	/// <summary>
	/// PlayerPrefs writes through at once, so the change is saved either way.
	/// </summary>
	public static void ChangeMoneyByDelta(int delta, bool save) { PlayerPrefs.SetInt("Money", GetMoney() + delta); }

	public static string GetFirstName() { return PlayerPrefs.GetString("FirstName"); }
}
