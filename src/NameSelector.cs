using System;
using UnityEngine;

[Serializable]
public class GirlName
{
	//--------------------------
	// MEMBER FUNCTIONS
	//--------------------------
	public string m_GirlName;
	public int m_Bitmask;
	
	public GirlName(string girlName, int bitmask)
	{
		m_GirlName = girlName;
		m_Bitmask = bitmask;
	}
	
	public virtual bool CompareMask(int mask)
	{
		// True if the name shares at least one bit with mask. With a sign-bit-only overlap the result
		// is negative, so it counts as no match.
		return ((m_Bitmask & mask) > 0);
	}
}

[Serializable]
public partial class NameSelector
{
	//--------------------------
	// STATIC VARIABLES
	//--------------------------
	[NonSerialized]
	private static NameSelector sInstance = null;
	
	public TextAsset m_Txt;
	private UnityScript.Lang.Array m_Names;
	//--------------------------
	// STATIC FUNCTIONS
	//--------------------------
	public static NameSelector GetInstance()
	{
		if (sInstance == null)
		{
			sInstance = new NameSelector();
		}
		return sInstance;
	}
	//--------------------------
	// MEMBER FUNCTIONS
	//--------------------------
	private NameSelector()
	{
		m_Txt = Resources.Load("specific/config/Names") as TextAsset;
	}
	
	public virtual bool IsInitialised()
	{
		return (m_Names != null);
	}
	
	/// <summary>
	/// Returns false when already initialised; otherwise it returns whatever ProcessText returns.
	/// </summary>
	public virtual bool Initialise()
	{
		if (!IsInitialised())
		{
			m_Names = new UnityScript.Lang.Array();
			return ProcessText();
		}
		return false;
	}
			
	public virtual int CountNames(int bitmask)
	{
		int namesCount = 0;
		for (int i = 0; i < m_Names.length; i++)
		{
			GirlName gn = (GirlName)m_Names[i];
			if (gn.CompareMask(bitmask))
			{
				namesCount++;
			}
		}
		return namesCount;
	}
			
	/// <summary>
	/// n is 1-based; if n is 0 or larger than the number of matches, an empty string is returned.
	/// </summary>
	public virtual string GetNthNameWithMask(int n, int mask)
	{
		int count = 0;
		for (int i = 0; i < m_Names.length; i++)
		{
			GirlName gn = (GirlName)m_Names[i];
			if (gn.CompareMask(mask))
			{
				count++;
				if (count == n)
				{
					return gn.m_GirlName;
				}
			}
		}
		return "";
	}
			
	public virtual string PickName(int mask)
	{
		if (m_Names == null)
		{
			Initialise();
		}
		
		int numberOfSourceStrings = CountNames(mask);
		if (numberOfSourceStrings != 0)
		{
			int i = UnityEngine.Random.Range(0, numberOfSourceStrings);
			return GetNthNameWithMask(i + 1, mask);
		}
			
		// An empty string means no name matches the category mask.
		return "";
	}
}
