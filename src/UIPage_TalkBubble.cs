/// <summary>
/// Shows UITasks.TalkBubble after StringProcessor.ProcessString whenever it is neither null nor
/// empty, and hides the bubble otherwise.
/// </summary>
[System.Serializable]
public class UIPage_TalkBubble : UIPage
{
	private UIControl_Text m_Bubble;

	public override void Initialise() { m_Bubble = (UIControl_Text)AddControl("Game_TalkBubble"); }

	public override void Update()
	{
		bool show = !string.IsNullOrEmpty(UITasks.TalkBubble);
		if (show) m_Bubble.SetText(StringProcessor.ProcessString(UITasks.TalkBubble));
		SetVisible(show);
	}
}
