/*
 * Shows the get-full-version UI and waits up to 15 seconds. A purchase, seen as the build no
 * longer being free, starts a celebration and then returns to the girl's statement. A timeout goes
 * back to the buy prompt, and awarded achievements take priority while waiting.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_GetFullVersionFeedback : GameLogicMode
{
	private float m_Timer;
	private bool m_UnlockedIt;

	public GameMode_GetFullVersionFeedback() {}

	public override void Begin(int PreviousMode) 
	{
		UITasks.GetFullVersion = true;
		UITasks.DoGetFullVersion = -1;
		m_UnlockedIt = false;
		m_Timer = 15;
	}
	
	public override void Update()
	{
		if(UITasks.DoGetFullVersion >= 0
		&& MotorTasks.LastGirlStatement != null
		&& MotorTasks.LastGirlStatement.EmoteFeedbacks != null)
		{
			SetLogicMode(GameModes.GirlStatement);
		}
		
		m_Timer -= Time.deltaTime;
		if(m_Timer <= 0) 
		{
			// If not, return to GetFull now without purchasing.
			SetLogicMode(GameModes.GetFullVersion);
		}
		else
		{
			// Or continue to hang about waiting.
			Achievements.Update();
			if(Achievements.HasAwardedAchievements())
			{
				SetLogicMode(GameModes.AwardAchievement);
				return;
			}			
		}
		// m_UnlockedIt makes the celebration start only once, and the mode leaves once Celebrate
		// has cleared.
		if(!Build.IsFreeVersion() && !m_UnlockedIt)
		{
			m_UnlockedIt = true;
			UITasks.GetFullVersion = false;
			UITasks.TalkBubble = null;
			MotorTasks.Celebrate = true;
		}
		
		if(m_UnlockedIt && !MotorTasks.Celebrate)
		{
			SetLogicMode(GameModes.GirlStatement);
		}
	}
	
	public override void End(int NextMode)
	{
		UITasks.DoGetFullVersion = -1;
		UITasks.GetFullVersion = false;
		UITasks.TalkBubble = null;
	}
}
