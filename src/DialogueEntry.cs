[System.Serializable]
public class DialogueEntry
{
	public int Mood;
	public int TypeMask;
	public int Level;
	public string Statement;
	/// <summary>
	/// Turns until the entry may be said again.
	/// </summary>
	public int RenewTurns;
	/// <summary>
	/// The score for each emote button, in order; null when the line has none.
	/// </summary>
	public int[] EmoteFeedbacks;
}
