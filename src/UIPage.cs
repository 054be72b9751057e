[System.Serializable]
public class UIPage
{
	protected UnityScript.Lang.Array m_Controls = new UnityScript.Lang.Array();

	public virtual void Initialise() {}
	public virtual void Update() {}
	public virtual void Shutdown() {}

	/// <summary>
	/// Creates the named control from the layout and adds it to the UI and to this page.
	/// </summary>
	protected virtual UIControl AddControl(string name)
	{
		UIControl control = UIControlFactory.Instance().CreateControl(name);
		UISystem.AddControl(control);
		m_Controls.Add(control);
		return control;
	}

	protected virtual void SetVisible(bool b)
	{
		foreach (UIControl control in m_Controls) control.SetVisible(b);
	}
}
