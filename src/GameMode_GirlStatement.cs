using UnityEngine;

[System.Serializable]
public class GameMode_GirlStatement : GameLogicMode
{
	public GameMode_GirlStatement() {}
	
	public override void Begin(int PrevMode)
	{
		// When a buy check is due, no turn is counted and no statement is picked; Update then
		// switches to GetFullVersion.
		if(Build.ShouldJumpToBuyCheck())
		{
			base.Begin(PrevMode);
			return;
		}
		
		int currentTurns = GirlAttributes.GetInt("TotalTurns");
		GirlAttributes.SetInt("TotalTurns", currentTurns+1);
		
		Stats.AddDayDated();
		
		DialogueSheet.Instance().UpdateRenewTurns();
			
		DialogueEntry statement = null;
		// The returned greeting is used only once after returning, and not during the intro mood.
		if((!MotorTasks.JustReturned) || GirlAttributes.GetMood() == MoodTypes.Intro)
			statement = DialogueSheet.Instance().GetEntryWithParameters
							(
								GirlAttributes.GetMood(), 
								GirlAttributes.GetDialogueTypeMask(), 
								GirlAttributes.GetLevel(), 
								false
							);
		else
		{
			statement = DialogueSheet.Instance().GetEntryWithParameters
				(
					MoodTypes.Returned, 
					GirlAttributes.GetDialogueTypeMask(), 
					GirlAttributes.GetLevel(), 
					true
				); //true to make sure it renews
			MotorTasks.JustReturned = false;
		}
		
		if(statement != null) 
		{
			// Five turns must pass before this entry can be used again.
			statement.RenewTurns = 5;
			UITasks.TalkBubble = statement.Statement;
			MotorTasks.Speak = statement.Statement;
			MotorTasks.LastGirlStatement = statement;
		}
		else
		{
			UITasks.TalkBubble = null;
			// Empty rather than null so Update's Length check cannot throw.
			MotorTasks.Speak = string.Empty;
			MotorTasks.LastGirlStatement = null;
		}
		
		Achievements.Update();
		// Let the base handle the handling off to the states to carry on the conversation.
		base.Begin(PrevMode);
	}
	
	public override void Update()
	{
		// The order of checks matters: a null LastGirlStatement must be handled before
		// Speak.Length is read.
		if(Build.ShouldJumpToBuyCheck()) SetLogicMode(GameModes.GetFullVersion);
		
		else if(MotorTasks.LastGirlStatement == null)
		{
			// There are no usable statements for this girl type and breakpoint. Cannot progress further in this game.
			SetLogicMode(GameModes.ActivitySelect);
		}
		else if(MotorTasks.Speak.Length == 0)
		{
			// The message has been spoken so we can wait for the player to react.
			SetLogicMode(GameModes.PlayerEmote);
		}
	}
}
