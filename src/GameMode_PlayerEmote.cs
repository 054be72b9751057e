/*
 * Waits for the player to pick an emote in reply to the girl's last line, scores it with that
 * line's feedback, and then moves to the breakup, emote-feedback or activity-select mode.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_PlayerEmote : GameLogicMode
{
	public GameMode_PlayerEmote() {}

	public override void Begin(int previousMode)
	{
		// -1 means no emote has been chosen yet, so Update returns until the UI sets an index.
		UITasks.SelectedEmote = -1;
		// Nothing to react to: on to the activities.
		if (MotorTasks.LastGirlStatement == null || MotorTasks.LastGirlStatement.EmoteFeedbacks == null)
			SetLogicMode(GameModes.ActivitySelect);
	}

	public override void Update()
	{
		if (UITasks.SelectedEmote < 0) return;
		// The index picks from the line's scores; with scores 5 and -3, emote 1 gives -3 and so
		// the react_negative animation.
		int scoreChange = MotorTasks.LastGirlStatement.EmoteFeedbacks[UITasks.SelectedEmote];
		GirlAttributes.ProcessScoreChange(scoreChange);
		// ProcessScoreChange sets DoBreakup when the score drops below -50; then no reaction
		// plays.
		if (GameTasks.DoBreakup)
		{
			SetLogicMode(GameModes.Breakup);
			return;
		}
		MotorTasks.ScoreChange = scoreChange;
		MotorTasks.ReactAnimation = scoreChange >= 0 ? "react_positive" : "react_negative";
		MotorTasks.DoReact = true;
		SetLogicMode(GameModes.EmoteFeedback);
	}
}
