/// <summary>
/// Integer ids 0 to 14 of the game modes, passed to SetLogicMode and compared with the current mode
/// id, as UIPage_Achievement does with AwardAchievement.
/// </summary>
[System.Serializable]
public class GameModes
{
	public const int Initial = 0;
	public const int GirlStatement = 1;
	public const int PlayerEmote = 2;
	public const int EmoteFeedback = 3;
	public const int ActivitySelect = 4;
	public const int ActivityFeedback = 5;
	public const int LevelUp = 6;
	public const int Breakup = 7;
	public const int AwardAchievement = 8;
	public const int GetFullVersion = 9;
	public const int GetFullFeedback = 10;
	public const int Plead = 11;
	public const int DailyReward = 12;
	public const int OfferCoins = 13;
	public const int Outfit = 14;
}
