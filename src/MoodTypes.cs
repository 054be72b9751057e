/// <summary>
/// Mood ids, stored under the girl's Mood key and matched against each dialogue line's Mood.
/// </summary>
[System.Serializable]
public class MoodTypes
{
	public const int Intro = 0;
	public const int Happy = 1;
	public const int Unhappy = 2;
	public const int Returned = 3;
	public const int Breakup = 4;
	public const int Plead = 5;
}
