/*
 * Applies the effects of the activity chosen in activity select: money, score, spreadsheet flags,
 * skin updates and stats. It then sets up the girl's reaction line, which is either spoken or
 * shown in the talk bubble. Update waits until speech is empty and the reaction has finished. It
 * then moves to level up, an achievement award or the next girl statement, in that priority.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_ActivityFeedback : GameLogicMode
{
	public GameMode_ActivityFeedback() {}

	private void DoMoneyChange(ActivityDef activity)
	{
		int delta = activity.MoneyChange;
		
		// The earned-money sound plays only for a gain, so losses and zero change the money
		// silently.
		if(delta > 0) SoundFX.PlayAudioClip("audio__fx_earned_money");
		
		PlayerAttributes.ChangeMoneyByDelta(delta, true);
	}
	
	public override void Begin(int previousMode)
	{
		base.Begin(previousMode);
		ActivityDef activity = ActivitySheet.Instance().GetActivityByIndex(MotorTasks.GetSelectedActivityIndex());
		if(activity != null)
		{
			DoMoneyChange(activity);
			
			int scoreChange = activity.ComputeScoreChange
				(
					GirlAttributes.GetDialogueTypeIndex(), 
					activity.Special
				);
			
			GirlAttributes.ProcessScoreChange(scoreChange);
			ActivitySheet.SetSpreadsheetFlags(activity.Special);
			ActivitySheet.ClearSpreadsheetFlags(activity.Special);
			
			if(activity.Special != null
			&& activity.Special.ToLower().IndexOf("update_skins") != -1)
			{
				GameController.GetCharacter().UpdateSkins();
				GameController.GetCharacter().UglyTintHack();
			}
			
			// If a breakup is flagged at this point, stats, the reaction and the counter restart
			// are all skipped.
			if(GameTasks.DoBreakup) 
			{
				SetLogicMode(GameModes.Breakup);
				return;
			}
			
			if(activity.StatsId != null
			&& activity.StatsId.Length > 0)
			{
				Stats.Increment(activity.StatsId);
			}
			
			MotorTasks.LastStatsId = activity.StatsId;
			
			MotorTasks.ScoreChange = scoreChange;
			MotorTasks.DoReact = true;
			
			string statementText = null;
			// A score change of zero counts as positive here.
			if(scoreChange >= 0)
			{
				MotorTasks.ReactAnimation = activity.AnimPositive;
				statementText = StringProcessor.ProcessString(activity.PositiveText);
				if(activity.AnimPositive_DoSpeech)
				{
					MotorTasks.Speak = statementText;
					MotorTasks.LastGirlStatement = null;
				}
				else
				{
					UITasks.TalkBubble = statementText;
				}
			}
			
			if(scoreChange < 0)
			{
				MotorTasks.ReactAnimation = activity.AnimNegative;
				statementText = StringProcessor.ProcessString(activity.NegativeText);
				if(activity.AnimNegative_DoSpeech)
				{
					MotorTasks.Speak = statementText;
					MotorTasks.LastGirlStatement = null;

				}
				else
				{
					UITasks.TalkBubble = statementText;
				}
			}
			activity.RestartCounter();
		}

		// The selection is cleared even when no activity was found, so a later entry does not
		// reuse it.
		MotorTasks.SetSelectedActivityIndex(-1);
	}
	
	public override void Update()
	{
		base.Update();

		if((MotorTasks.Speak == null
		|| MotorTasks.Speak.Length == 0)
		&& MotorTasks.DoReact == false)
		{
			if(GameTasks.DoLevelUp)
				SetLogicMode(GameModes.LevelUp);
			else if(Achievements.HasAwardedAchievements())
				SetLogicMode(GameModes.AwardAchievement);
			else
				SetLogicMode(GameModes.GirlStatement);
		}
	}
	
	public override void End(int NextMode)
	{
		UITasks.TalkBubble = string.Empty;
		base.End(NextMode);
	}
}
