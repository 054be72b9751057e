/*
 * Celebrates an awarded achievement. Once the UI reports the award screen has ended, it repeats
 * for further awards, or else goes to the buy check or to activity select.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_AwardAchievement : GameLogicMode
{
	public GameMode_AwardAchievement() {}

	public override void Begin(int previousMode)
	{
		GameTasks.DoAwardAchievement = false;
		MotorTasks.Celebrate = true;
	}
	
	public override void Update()
	{
		if(UITasks.AwardAchievementEnded)
		{
			UITasks.AwardAchievementEnded = false;
			if(Achievements.HasAwardedAchievements())
				SetLogicMode(GameModes.AwardAchievement);
			else if(Build.ShouldJumpToBuyCheck())
				SetLogicMode(GameModes.GetFullVersion);
			else
				SetLogicMode(GameModes.ActivitySelect);
		}
	}
}
