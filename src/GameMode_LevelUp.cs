/*
 * Clears the level-up flag, starts a celebration and logs the new level. It waits until the UI
 * reports the screen was dismissed and the celebration has ended. It then goes to an achievement
 * award or to the girl's statement.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_LevelUp : GameLogicMode
{
	public GameMode_LevelUp() {}

	public override void Begin(int previousMode)
	{
		GameTasks.DoLevelUp = false;
		MotorTasks.Celebrate = true;
		
		Analytics.LogEvent("ReachedLevel_" + GirlAttributes.GetLevel());
	}
	
	public override void Update()
	{
		if(UITasks.LevelUpEnded
		&& MotorTasks.Celebrate == false)
		{
			// Player has dismissed the level up screen - return to the GirlStatement.
			UITasks.LevelUpEnded = false;
			Achievements.Update();
			if(Achievements.HasAwardedAchievements())
				SetLogicMode(GameModes.AwardAchievement);
			else
				SetLogicMode(GameModes.GirlStatement);
		}
	}
}
