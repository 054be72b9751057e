using UnityEngine;

[System.Serializable]
public class UIControl_TextureRegion : UIControl
{
	private Texture m_Texture;

	public UIControl_TextureRegion(string[] layout) : base(layout)
	{
		m_Texture = new Texture(layout[6]);
	}

	/// <summary>
	/// Sets the width and scales the height by the same factor.
	/// </summary>
	public virtual void SetWidthUniformly(float width)
	{
		m_Rect.height *= width / m_Rect.width;
		m_Rect.width = width;
	}

	public override void Draw() { GUI.DrawTexture(m_Rect, m_Texture); }
}
