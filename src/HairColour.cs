/// <summary>
/// Hair colours by saved index 0 to 3; GirlInfoLeftString prints the name for the stored HairColor.
/// </summary>
public enum HairColour
{
	Blond,
	Black,
	Brown,
	Red
}
