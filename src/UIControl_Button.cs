[System.Serializable]
public class UIControl_Button : UIControl_TextureRegion
{
	/// <summary>
	/// Set by UISystem.Update on a press inside the button, and kept until its next Update.
	/// </summary>
	public bool m_Clicked;

	public UIControl_Button(string[] layout) : base(layout) {}

	public virtual bool Clicked() { return m_Clicked; }

	public virtual bool ClickedOnce()
	{
		bool clicked = m_Clicked;
		m_Clicked = false;
		return clicked;
	}
}
