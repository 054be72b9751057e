/*
 * Has the girl plead with a plead-mood line for her dialogue type and level, then follows the
 * player's choice to break up or return to activity selection.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_Plead : GameLogicMode
{
	public GameMode_Plead() {}

	public override void Begin(int previousMode)
	{
		UITasks.PleadChoice = -1;
		// ignoreRenew is true, so a line's renew count never keeps it out of the choice.
		DialogueEntry plead = DialogueSheet.Instance().GetEntryWithParameters
		(
			MoodTypes.Plead,
			GirlAttributes.GetDialogueTypeMask(),
			GirlAttributes.GetLevel(),
			true
		);
		UITasks.TalkBubble = plead.Statement;
		MotorTasks.Speak = plead.Statement;
		MotorTasks.LastGirlStatement = plead;
	}

	public override void Update()
	{
		// 1 is leave, 0 is stay.
		if (UITasks.PleadChoice == 1)
			SetLogicMode(GameModes.Breakup);
		else if (UITasks.PleadChoice == 0)
			SetLogicMode(GameModes.ActivitySelect);
	}

	public override void End(int nextMode)
	{
		// Clears the bubble on leaving, whichever choice was made.
		UITasks.TalkBubble = null;
	}
}
