/// <summary>
/// Four emote buttons, Game_Emote_0 to 3, shown in PlayerEmote mode. A click stores the button's
/// index in m_Controls in UITasks.SelectedEmote.
/// </summary>
[System.Serializable]
public class UIPage_PlayerEmote : UIPage
{
	public override void Initialise()
	{
		for (int i = 0; i < 4; i++) AddControl("Game_Emote_" + i);
	}

	public override void Update()
	{
		SetVisible(GameLogicController.CurrentModeIdS() == GameModes.PlayerEmote);
		for (int i = 0; i < m_Controls.length; i++)
		{
			if (((UIControl_Button)m_Controls[i]).ClickedOnce()) UITasks.SelectedEmote = i;
		}
	}
}
