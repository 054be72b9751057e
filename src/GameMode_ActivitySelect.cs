/*
 * Waits for the player's choice in the activities menu and routes to the next mode. Choosing speak
 * replays the girl's statement, and an unaffordable activity goes to the coin offer. Otherwise the
 * activity's Special string is scanned for keywords that set outfit, virus, vampire, haunted house
 * and vacation state. The mode then either loads the cutscene scene or goes to activity feedback.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_ActivitySelect : GameLogicMode
{
	public GameMode_ActivitySelect() {}

	public override void Begin(int PreviousMode) 
	{
		base.Begin(PreviousMode);
		UITasks.ActivitiesMenu = true;
	}
	
	public override void Update()
	{
		base.Update();
		if(GameTasks.DoBreakup)
			SetLogicMode(GameModes.Breakup);
	}

	public override void OnGUI()
	{
		if(UITasks.SpeakSelected)
		{
			// Tell the girl to speak the girl's last statement.
			UITasks.SpeakSelected = false;
			SetLogicMode(GameModes.GirlStatement);
		}
		else
		{
			ActivityDef selectedActivity = UITasks.SelectedActivity;
			if(selectedActivity != null)
			{
				// Affordability is checked against the balance after the change, so an activity
				// costing 30 is allowed with exactly 30 coins, since 30 + -30 = 0.
				int newMoneyValue = PlayerAttributes.GetMoney() + selectedActivity.MoneyChange;
				
				if (newMoneyValue>=0)
				{
					MotorTasks.SetSelectedActivityIndex(selectedActivity.Index);
					
					if(selectedActivity.Special != null
					&& selectedActivity.Special.ToLower().IndexOf("outfit") != -1)
					{
						string special = selectedActivity.Special.ToLower();
						// The keyword and what follows it are kept up to the first space, and the
						// number is read from character 7 on. For example, 'outfit_3 update_skins'
						// becomes 'outfit_3' and then 3.
						special = special.Substring(special.IndexOf("outfit"));
						if(special.IndexOf(" ") != -1) special = special.Substring(0, special.IndexOf(" "));
						
						try 
						{
							// A string too short to reach character 7 throws and is only logged,
							// and the outfit index is left unchanged.
							int outfitIndex = UnityScript.Lang.UnityBuiltins.parseInt(special.Substring(7));
							MotorTasks.OutfitIndex = outfitIndex;
							// A negative index is still applied but is not recorded as an owned
							// outfit.
							if(outfitIndex >= 0)
								GirlAttributes.AddUniqueOutfit(outfitIndex);
						} 
						catch (System.Exception) 
						{
							Debug.LogError("Failed to parse outfit index: " + selectedActivity.Special);
						}
					}
					
					// A breakup choice goes to the plead mode and skips every other keyword
					// effect.
					if(selectedActivity.Special.ToLower().IndexOf("breakup") != -1)
					{
						Analytics.LogEvent("Breakup");
						SetLogicMode(GameModes.Plead);
					}
					else
					{
						if(selectedActivity.Special.ToLower().IndexOf("zvirus") != -1)
						{
							Analytics.LogEvent("Given z virus");
							GirlAttributes.SetUseZVirus(true);
							GameController.GetCharacter().UpdateSkins();
							GameController.GetCharacter().UglyTintHack();
						}
						
						if(selectedActivity.Special.ToLower().IndexOf("antidote") != -1)
						{
							Analytics.LogEvent("Used antidote");
							GirlAttributes.SetUseZVirus(false);
							GameController.GetCharacter().UpdateSkins();
							GameController.GetCharacter().UglyTintHack();
						}
						
						if(selectedActivity.Special.ToLower().IndexOf("set_vampire_enabled") != -1)
						{
							GirlAttributes.SetVampireEnabled(true);
							GameController.GetCharacter().UpdateSkins();
							GameController.GetCharacter().UglyTintHack();
						}
						
						if(selectedActivity.Special.ToLower().IndexOf("set_vampire_disabled") != -1)
						{
							GirlAttributes.SetVampireEnabled(false);
							GameController.GetCharacter().UpdateSkins();
							GameController.GetCharacter().UglyTintHack();
						}
	
						if(selectedActivity.Special.ToLower().IndexOf("hauntedgo") != -1)
						{
							Analytics.LogEvent("Haunted house");
							Environment.UseHauntedHouse = true;
						}
						
						if(selectedActivity.Special.ToLower().IndexOf("vacationgo") != -1)
							GirlAttributes.SetOnVacation(true);
						if(selectedActivity.Special.ToLower().IndexOf("vacationleave") != -1)
							GirlAttributes.SetOnVacation(false);
						
						if(selectedActivity.CutsceneImage != null
						&& selectedActivity.CutsceneImage.Length > 0)
						{
							// The score is computed here only to pick the cutscene text, and zero
							// picks the negative text.
							int scoreChange = selectedActivity.ComputeScoreChange
							(
								GirlAttributes.GetDialogueTypeIndex(), 
								selectedActivity.Special
							);
							
							if(scoreChange > 0) MotorTasks.CutsceneText = selectedActivity.CutscenePosText;
							else MotorTasks.CutsceneText = selectedActivity.CutsceneNegText;
							MotorTasks.CutsceneText = StringProcessor.ProcessString(MotorTasks.CutsceneText);
							MotorTasks.CutsceneImageName = selectedActivity.CutsceneImage;
							LoaderBackgroundImage.SetUseSpecificNextTime();
							// This leaves the scene instead of switching mode, and the selected
							// activity index stays set.
							Loader.DoLoad(Loader.SCENE_CUTSCENE);
						}
						else
						{
							SetLogicMode(GameModes.ActivityFeedback);
						}
					}
				}
				else 
				{
					SetLogicMode(GameModes.OfferCoins);
				}

			}
		}
	}
	
	public override void End(int NextMode)
	{
		UITasks.ActivitiesMenu = false;
		UITasks.SelectedActivity = null;
		base.End(NextMode);
	}
}
