/*
 * When it wakes, each carousel candidate rolls a random name, hair colour and dialogue type;
 * MakeCurrent copies them into the saved attributes of the current partner.
 */
using UnityEngine;

/// <summary>
/// One candidate of the partner carousel.
/// </summary>
[System.Serializable]
public class GirlAttribTmp : MonoBehaviour
{
	public int HudIndex;
	private string m_Name;
	private int m_HairColor;
	private int m_DialogueType;

	public virtual void Awake()
	{
		// Name list 1 for the mvg build, 2 for any other.
		m_Name = NameSelector.GetInstance().PickName(Build.IsMVG() ? 1 : 2);
		// The integer Random.Range leaves out its upper bound, so this gives 0 to 2 (Blond, Black
		// or Brown), and the next line gives Sweet, Wild or Smart.
		m_HairColor = Random.Range(0, 3);
		m_DialogueType = Random.Range(0, 3);
	}

	public virtual void MakeCurrent()
	{
		GirlAttributes.SetString("Name", m_Name);
		GirlAttributes.SetInt("HairColor", m_HairColor);
		GirlAttributes.SetInt("DialogueType", m_DialogueType);
	}
}
