[System.Serializable]
public class ActivityDef
{
	public int Index;
	public string Name;
	public int MoneyChange;
	public string Special;
	public string StatsId;
	public string AnimPositive;
	public bool AnimPositive_DoSpeech;
	public string PositiveText;
	public string AnimNegative;
	public bool AnimNegative_DoSpeech;
	public string NegativeText;
	public string CutsceneImage;
	public string CutscenePosText;
	public string CutsceneNegText;
	/// <summary>
	/// The score for each dialogue type: Sweet, Wild, Smart.
	/// </summary>
	public int[] Scores;
	/// <summary>
	/// Turns the activity stays off the menu after use.
	/// </summary>
	public int Counter;
	private int m_RestartTurn = int.MaxValue;

	public virtual int ComputeScoreChange(int typeIndex, string special) { return Scores[typeIndex]; }

	public virtual void RestartCounter() { m_RestartTurn = GirlAttributes.GetInt("TotalTurns"); }

	/// <summary>
	/// Offered once the turns have grown by Counter since use; a new partner's turns start below.
	/// </summary>
	public virtual bool IsOffered()
	{
		int turns = GirlAttributes.GetInt("TotalTurns");
		return turns < m_RestartTurn || turns - m_RestartTurn >= Counter;
	}
}
