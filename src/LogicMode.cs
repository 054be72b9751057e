/// <summary>
/// Base mode with empty hooks: the controller calls Begin with the previous mode's id, Update on
/// each controller Update, and End with the next mode's id.
/// </summary>
[System.Serializable]
public class LogicMode
{
	public virtual void Begin(int previousMode) {}
	public virtual void Update() {}
	public virtual void End(int nextMode) {}
}
