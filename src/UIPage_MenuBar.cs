/// <summary>
/// Never changes its own visibility. Each frame it shows the player's money as coins, and the menu
/// button asks Loader to load the main menu scene.
/// </summary>
[System.Serializable]
public class UIPage_MenuBar : UIPage
{
	private UIControl_Text m_Coins;
	private UIControl_Button m_Menu;

	public override void Initialise()
	{
		m_Coins = (UIControl_Text)AddControl("MenuBar_Coins");
		m_Menu = (UIControl_Button)AddControl("MenuBar_Menu");
	}

	public override void Update()
	{
		m_Coins.SetText("Coins: " + PlayerAttributes.GetMoney());
		if (m_Menu.ClickedOnce()) Loader.DoLoad(Loader.SCENE_MAINMENU);
	}
}
