using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DialogueSheet
{
	private static DialogueSheet s_Instance;
	private List<DialogueEntry> m_Entries = new List<DialogueEntry>();

	private DialogueSheet()
	{
		// Tab-separated: mood, type mask, level, statement, then the score of each emote button.
		TextAsset sheet = Resources.Load("specific/config/Dialogue") as TextAsset;
		foreach (string line in sheet.text.Split('\n'))
		{
			string[] fields = line.TrimEnd('\r').Split('\t');
			DialogueEntry entry = new DialogueEntry();
			if (fields.Length < 4 || !int.TryParse(fields[0], out entry.Mood)) continue;
			entry.TypeMask = int.Parse(fields[1]);
			entry.Level = int.Parse(fields[2]);
			entry.Statement = fields[3];
			if (fields.Length > 4)
			{
				entry.EmoteFeedbacks = new int[fields.Length - 4];
				for (int i = 0; i < entry.EmoteFeedbacks.Length; i++) entry.EmoteFeedbacks[i] = int.Parse(fields[i + 4]);
			}
			m_Entries.Add(entry);
		}
	}

	public static DialogueSheet Instance()
	{
		if (s_Instance == null) s_Instance = new DialogueSheet();
		return s_Instance;
	}

	/// <summary>
	/// A random entry of the mood for one of the types in typeMask, at or below level and, unless
	/// ignoreRenew, free to say again; null when there is none.
	/// </summary>
	public virtual DialogueEntry GetEntryWithParameters(int mood, int typeMask, int level, bool ignoreRenew)
	{
		List<DialogueEntry> found = m_Entries.FindAll(e => e.Mood == mood && (e.TypeMask & typeMask) != 0 && e.Level <= level && (ignoreRenew || e.RenewTurns == 0));
		return found.Count == 0 ? null : found[Random.Range(0, found.Count)];
	}

	public virtual void UpdateRenewTurns()
	{
		foreach (DialogueEntry entry in m_Entries)
		{
			if (entry.RenewTurns > 0) entry.RenewTurns--;
		}
	}
}
