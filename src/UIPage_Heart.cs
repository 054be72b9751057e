/// <summary>
/// While MotorTasks.DoReact is set, shows the score change with its sign. For example, 5 shows as
/// +5, -3 as -3 and 0 as +0.
/// </summary>
[System.Serializable]
public class UIPage_Heart : UIPage
{
	private UIControl_Text m_Heart;

	public override void Initialise() { m_Heart = (UIControl_Text)AddControl("Game_Heart"); }

	public override void Update()
	{
		if (MotorTasks.DoReact) m_Heart.SetText((MotorTasks.ScoreChange >= 0 ? "+" : "") + MotorTasks.ScoreChange);
		SetVisible(MotorTasks.DoReact);
	}
}
