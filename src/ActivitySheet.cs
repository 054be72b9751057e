using UnityEngine;

[System.Serializable]
public class ActivitySheet
{
	private static ActivitySheet s_Instance;
	private UnityScript.Lang.Array m_Activities = new UnityScript.Lang.Array();

	private ActivitySheet()
	{
		// Tab-separated, a header row first: see the columns named there.
		TextAsset sheet = Resources.Load("specific/config/Activities") as TextAsset;
		foreach (string line in sheet.text.Split('\n'))
		{
			string[] f = line.TrimEnd('\r').Split('\t');
			ActivityDef a = new ActivityDef();
			if (f.Length < 17 || !int.TryParse(f[1], out a.MoneyChange)) continue;
			a.Index = m_Activities.length;
			a.Name = f[0];
			a.Special = f[2];
			a.StatsId = f[3];
			a.AnimPositive = f[4];
			a.AnimPositive_DoSpeech = f[5] == "1";
			a.PositiveText = f[6];
			a.AnimNegative = f[7];
			a.AnimNegative_DoSpeech = f[8] == "1";
			a.NegativeText = f[9];
			a.CutsceneImage = f[10];
			a.CutscenePosText = f[11];
			a.CutsceneNegText = f[12];
			a.Scores = new int[] { int.Parse(f[13]), int.Parse(f[14]), int.Parse(f[15]) };
			a.Counter = int.Parse(f[16]);
			m_Activities.Add(a);
		}
	}

	public static ActivitySheet Instance()
	{
		if (s_Instance == null) s_Instance = new ActivitySheet();
		return s_Instance;
	}

	/// <summary>
	/// Null for -1 or any index out of range.
	/// </summary>
	public virtual ActivityDef GetActivityByIndex(int i)
	{
		return (i < 0 || i >= m_Activities.length) ? null : (ActivityDef)m_Activities[i];
	}

	public virtual UnityScript.Lang.Array GetActivities() { return m_Activities; }

	/// <summary>
	/// Each space-separated token setflag_X sets the girl's flag X.
	/// </summary>
	public static void SetSpreadsheetFlags(string special)
	{
		foreach (string token in special.Split(' '))
		{
			if (token.StartsWith("setflag_")) GirlAttributes.SetSpreadsheetFlag(token.Substring(8));
		}
	}

	/// <summary>
	/// Each space-separated token clearflag_X clears the girl's flag X.
	/// </summary>
	public static void ClearSpreadsheetFlags(string special)
	{
		foreach (string token in special.Split(' '))
		{
			if (token.StartsWith("clearflag_")) GirlAttributes.ClearSpreadsheetFlag(token.Substring(10));
		}
	}
}
