/// <summary>
/// Holds the pages in the order they were added and passes Initialise, Update and Shutdown to each
/// page in that order.
/// </summary>
[System.Serializable]
public class UIPageManager
{
	private UnityScript.Lang.Array m_Pages = new UnityScript.Lang.Array();

	public virtual void AddPage(UIPage page) { m_Pages.Add(page); }

	public virtual void Initialise()
	{
		foreach (UIPage page in m_Pages) page.Initialise();
	}

	public virtual void Update()
	{
		foreach (UIPage page in m_Pages) page.Update();
	}

	public virtual void Shutdown()
	{
		foreach (UIPage page in m_Pages) page.Shutdown();
	}
}
