/// <summary>
/// Shows Stay and Leave in Plead mode and records the click in UITasks.PleadChoice: 0 for Stay, 1
/// for Leave, and -1 from Reset until then.
/// </summary>
[System.Serializable]
public class UIPage_Plead : UIPage
{
	private UIControl_Button m_Stay;
	private UIControl_Button m_Leave;

	public override void Initialise()
	{
		m_Stay = (UIControl_Button)AddControl("Plead_Stay");
		m_Leave = (UIControl_Button)AddControl("Plead_Leave");
	}

	public override void Update()
	{
		SetVisible(GameLogicController.CurrentModeIdS() == GameModes.Plead);
		if (m_Stay.ClickedOnce()) UITasks.PleadChoice = 0;
		if (m_Leave.ClickedOnce()) UITasks.PleadChoice = 1;
	}
}
