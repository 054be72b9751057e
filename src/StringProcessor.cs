/// <summary>
/// Replaces the player and girl name placeholders with the saved names; null stays null.
/// </summary>
[System.Serializable]
public class StringProcessor
{
	public static string ProcessString(string s)
	{
		if (s == null) return null;
		return s.Replace("<PlayerName>", PlayerAttributes.GetFirstName()).Replace("<GirlName>", GirlAttributes.GetString("Name"));
	}
}
