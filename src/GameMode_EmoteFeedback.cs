/*
 * Waits for the girl's reaction to the player's emote to finish. It then goes to level up, an
 * achievement award or activity select, in that priority.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_EmoteFeedback : GameLogicMode
{
	public GameMode_EmoteFeedback() {}

	public override void Update()
	{
		base.Update();
		if(MotorTasks.DoReact == false)
		{
			if(GameTasks.DoLevelUp)
				SetLogicMode(GameModes.LevelUp);
			else if(Achievements.HasAwardedAchievements())
				SetLogicMode(GameModes.AwardAchievement);
			else
				SetLogicMode(GameModes.ActivitySelect);
		}
	}
}
