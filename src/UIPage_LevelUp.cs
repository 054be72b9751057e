/// <summary>
/// In LevelUp mode, shows the level read from GirlAttributes on each frame, and OK sets
/// UITasks.LevelUpEnded, which nothing here clears.
/// </summary>
[System.Serializable]
public class UIPage_LevelUp : UIPage
{
	private UIControl_Text m_Text;
	private UIControl_Button m_OK;

	public override void Initialise()
	{
		m_Text = (UIControl_Text)AddControl("LevelUp_Text");
		m_OK = (UIControl_Button)AddControl("Dialog_OK");
	}

	public override void Update()
	{
		SetVisible(GameLogicController.CurrentModeIdS() == GameModes.LevelUp);
		m_Text.SetText("Level up!\nYou reached level " + GirlAttributes.GetLevel());
		if (m_OK.ClickedOnce()) UITasks.LevelUpEnded = true;
	}
}
