/*
 * A label drawn over a texture named by the layout's art field, both filling the control's
 * rectangle.
 */
using UnityEngine;

[System.Serializable]
public class UIControl_TextWithBackground : UIControl_Text
{
	private Texture m_Background;

	public UIControl_TextWithBackground(string[] layout) : base(layout)
	{
		m_Background = new Texture(layout[6]);
	}

	public override void Draw()
	{
		// The background is drawn first, so the text is drawn over it.
		GUI.DrawTexture(m_Rect, m_Background);
		base.Draw();
	}
}
