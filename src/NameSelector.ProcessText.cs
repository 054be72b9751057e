using UnityEngine;

public partial class NameSelector
{
	/// <summary>
	/// Reads m_Txt, one "Name,mask" a line, into m_Names; false when there is no text.
	/// </summary>
	public virtual bool ProcessText()
	{
		if (m_Txt == null) return false;
		foreach (string line in m_Txt.text.Split('\n'))
		{
			string[] fields = line.Trim().Split(',');
			if (fields.Length == 2) m_Names.Add(new GirlName(fields[0], UnityScript.Lang.UnityBuiltins.parseInt(fields[1])));
		}
		return true;
	}
}
