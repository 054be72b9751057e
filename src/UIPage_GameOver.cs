/// <summary>
/// Shows the game-over text only while the current mode is Breakup.
/// </summary>
[System.Serializable]
public class UIPage_GameOver : UIPage
{
	public override void Initialise() { AddControl("GameOver_Text"); }

	public override void Update() { SetVisible(GameLogicController.CurrentModeIdS() == GameModes.Breakup); }
}
