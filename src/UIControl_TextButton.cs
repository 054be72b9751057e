/*
 * A button that draws its text, taken from layout field 7, as a label over its texture in the same
 * rectangle.
 */
using UnityEngine;

[System.Serializable]
public class UIControl_TextButton : UIControl_Button
{
	private string m_Text;

	public UIControl_TextButton(string[] layout) : base(layout)
	{
		m_Text = layout[7];
	}

	public virtual void SetText(string text) { m_Text = text; }
	public virtual string GetText() { return m_Text; }

	public override void Draw()
	{
		// The texture is drawn first, so the label lies on top of it.
		base.Draw();
		GUI.Label(m_Rect, m_Text);
	}
}
