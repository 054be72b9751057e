/// <summary>
/// Base for game modes; a mode switch goes through the GameLogicController instance, and OnGUI
/// draws nothing.
/// </summary>
[System.Serializable]
public class GameLogicMode : LogicMode
{
	public virtual void OnGUI() {}

	public virtual void SetLogicMode(int id) { GameLogicController.Instance().SetLogicMode(id); }
}
