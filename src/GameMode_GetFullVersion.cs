/*
 * Has the girl ask the player to buy the full game, using a random line from configuration. Once
 * the line has been spoken, it moves to the purchase feedback mode.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_GetFullVersion : GameLogicMode
{
	public GameMode_GetFullVersion() {}
	
	public virtual string SelectRandomBuyMeText()
	{
		UnityScript.Lang.Array buyMeTextVOs = new UnityScript.Lang.Array();
		
		// find our buy me texts
		int i = 0;
		// Keys are read from index 0 until the first missing or empty value, so a gap ends the
		// list. With _0 and _2 set but _1 empty, only _0 is used.
		while (true) 
		{
			string key = "lite_buyme_text_" + i;
			string value = Config.GetString(key);
			
			if (value != null && value.Length > 0)
			{
				buyMeTextVOs.Add(value);
			}
			else
			{
				break; // stop looking for more
			}
			
			++i;
		}

		if (buyMeTextVOs.length > 0)
		{
			return (string)buyMeTextVOs[Random.Range(0, buyMeTextVOs.length)];
		}
		else
		{
			return "<PlayerName> Would you like to get the full version of the game and check out all I have to offer you?";
		}
	}

	public override void Begin(int PrevMode)
	{
		string buyMeText = SelectRandomBuyMeText();
		UITasks.TalkBubble = buyMeText;
		MotorTasks.Speak = buyMeText;
		base.Begin(PrevMode);
	}
	
	public override void Update()
	{		
		if(MotorTasks.Speak.Length == 0)
		{
			SetLogicMode(GameModes.GetFullFeedback);
		}	
	}
}
