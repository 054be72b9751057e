/*
 * A label whose text starts as the layout line's text field, index 7, and which SetText can
 * replace before drawing.
 */
using UnityEngine;

[System.Serializable]
public class UIControl_Text : UIControl
{
	public int m_FontSize;
	private string m_Text;

	public UIControl_Text(string[] layout) : base(layout)
	{
		m_Text = layout[7];
	}

	public virtual void SetText(string text) { m_Text = text; }
	public virtual void SetFontSize(int size) { m_FontSize = size; }
	public override void Draw() { GUI.Label(m_Rect, m_Text); }
}
