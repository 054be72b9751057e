/*
 * Shows and speaks a breakup line and resets the girl's attributes, then returns to the main menu
 * once a timer runs out.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_Breakup : GameLogicMode
{
	public float m_Timer;

	public GameMode_Breakup() {}

	public override void Begin(int previousMode)
	{
		// This is in seconds, counted down by frame time in Update.
		m_Timer = 11.5f;
		DialogueEntry breakupStatement = DialogueSheet.Instance().GetEntryWithParameters
		(
			MoodTypes.Breakup, 
			GirlAttributes.GetDialogueTypeMask(), 
			GirlAttributes.GetLevel(), 
			true
		);
		
		UITasks.TalkBubble = breakupStatement.Statement;
		MotorTasks.Speak = breakupStatement.Statement;
		MotorTasks.LastGirlStatement = breakupStatement;
		GirlAttributes.Reset();
	}
	
	public override void Update()
	{
		m_Timer -= Time.deltaTime;
		
		if(m_Timer <= 0)
		{
			// Return to the main menu.
			Loader.DoLoad(Loader.SCENE_MAINMENU);
		}
	}
}
