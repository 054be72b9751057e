[System.Serializable]
public class UIPage_GirlInfo : UIPage
{
	private UIControl_Text m_Name;
	private UnityScript.Lang.Array m_Gauges;

	public override void Initialise()
	{
		m_Name = (UIControl_Text)AddControl("GirlInfo_Name");
		m_Gauges = CreateGauges();
		foreach (UIControl gauge in m_Gauges) UISystem.AddControl(gauge);
	}

	public override void Update()
	{
		m_Name.SetText(GirlAttributes.GetString("Name"));
		UpdateGauges(m_Gauges);
	}

	/// <summary>
	/// A text control for her level and one for her love, the score; not yet added to the UI.
	/// </summary>
	public static UnityScript.Lang.Array CreateGauges()
	{
		UnityScript.Lang.Array gauges = new UnityScript.Lang.Array();
		gauges.Add(UIControlFactory.Instance().CreateControl("GirlInfo_Level"));
		gauges.Add(UIControlFactory.Instance().CreateControl("GirlInfo_Love"));
		return gauges;
	}

	public static void UpdateGauges(UnityScript.Lang.Array gauges)
	{
		((UIControl_Text)gauges[0]).SetText("Level: " + GirlAttributes.GetLevel());
		((UIControl_Text)gauges[1]).SetText("Love: " + GirlAttributes.GetInt("Score"));
	}
}
