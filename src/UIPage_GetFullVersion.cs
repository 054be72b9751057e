/// <summary>
/// Shows the Buy and No thanks buttons while UITasks.GetFullVersion is set, and records a click in
/// UITasks.DoGetFullVersion: 1 for Buy, 0 for No thanks. Buy also starts the store purchase.
/// </summary>
[System.Serializable]
public class UIPage_GetFullVersion : UIPage
{
	private UIControl_Button m_Buy;
	private UIControl_Button m_NoThanks;

	public override void Initialise()
	{
		m_Buy = (UIControl_Button)AddControl("GetFull_Buy");
		m_NoThanks = (UIControl_Button)AddControl("GetFull_NoThanks");
	}

	public override void Update()
	{
		SetVisible(UITasks.GetFullVersion);
		if (m_Buy.ClickedOnce())
		{
			UITasks.DoGetFullVersion = 1;
			InAppPurchaseManager.Get().BuyFullVersion();
		}
		if (m_NoThanks.ClickedOnce()) UITasks.DoGetFullVersion = 0;
	}
}
