/// <summary>
/// While the game is in the award-achievement mode, shows the oldest awarded title with an OK
/// button; OK removes that title and tells the mode it has ended.
/// </summary>
[System.Serializable]
public class UIPage_Achievement : UIPage
{
	private UIControl_Text m_Text;
	private UIControl_Button m_OK;

	public override void Initialise()
	{
		m_Text = (UIControl_Text)AddControl("Achievement_Text");
		m_OK = (UIControl_Button)AddControl("Dialog_OK");
	}

	public override void Update()
	{
		bool show = GameLogicController.CurrentModeIdS() == GameModes.AwardAchievement && Achievements.HasAwardedAchievements();
		SetVisible(show);
		if (show) m_Text.SetText("Achievement unlocked!\n" + Achievements.s_Awarded[0]);
		// ClickedOnce runs before show is tested, so a click made while the page is hidden is
		// cleared rather than kept for later.
		if (m_OK.ClickedOnce() && show)
		{
			Achievements.s_Awarded.RemoveAt(0);
			UITasks.AwardAchievementEnded = true;
		}
	}
}
