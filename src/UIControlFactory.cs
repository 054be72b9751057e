using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UIControlFactory
{
	private static UIControlFactory s_Instance;
	private Dictionary<string, string[]> m_Layout = new Dictionary<string, string[]>();

	private UIControlFactory()
	{
		// One control a line, tab-separated: name, type, x, y, width, height, art, text.
		TextAsset layout = Resources.Load("specific/config/UILayout") as TextAsset;
		foreach (string line in layout.text.Split('\n'))
		{
			string[] fields = (line.TrimEnd('\r') + "\t\t").Split('\t');
			if (fields.Length > 7) m_Layout[fields[0]] = fields;
		}
	}

	public static UIControlFactory Instance()
	{
		if (s_Instance == null) s_Instance = new UIControlFactory();
		return s_Instance;
	}

	/// <summary>
	/// A new control of the type, rectangle, art and text laid out for that name; null for an
	/// unknown name.
	/// </summary>
	public virtual UIControl CreateControl(string name)
	{
		string[] layout;
		if (!m_Layout.TryGetValue(name, out layout)) return null;
		return (UIControl)System.Activator.CreateInstance(System.Type.GetType(layout[1]), new object[] { layout });
	}
}
