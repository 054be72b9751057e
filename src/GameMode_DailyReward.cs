/*
 * Builds a dialog listing five days of coin rewards, with checks on the days reached and a line
 * counting toward the uninterrupted-days bonus. Controls are laid out from the top left and then
 * shifted together to centre the dialog. The dialog is rebuilt whenever the screen size changes.
 * Pressing OK pays the day's reward and the streak bonus when it is due, marks the reward as given
 * and moves on to the girl's statement.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_DailyReward : GameLogicMode
{
	public static int s_UninterruptedDaysReward = 29;
	public static int s_UninterruptedDaysRewardCoins = 1000;
	public UnityScript.Lang.Array allControls;
	public UIControl_Button okButton;
	public float screenWidth;
	public float screenHeight;

	public GameMode_DailyReward() {}

	/// <summary>
	/// Works when nothing was built yet, as on the first call from RecreateControls.
	/// </summary>
	public virtual void DestroyControls()
	{
		// Remove old controls from the game.
		if(allControls != null)
		{
			for(int i = 0; i < allControls.length; ++i)
			{
				if(allControls[i] != null)
				{
					UISystem.RemoveControl((UIControl)allControls[i]);
				}
				
				allControls[i] = null;
			}
		}
		
		allControls = null;
	}

	public virtual void RecreateControls()
	{
		DestroyControls();
		
		allControls = new UnityScript.Lang.Array();
		
		float height = 0;
		
		// Size the dialog.
		float dialogWidth = Screen.width * 0.7f;
		// The dialog is 70% of the screen width, capped at 575: a 1024-wide screen gives 716.8,
		// which is capped to 575, while a 640-wide screen gives 448.
		if(dialogWidth > 575)
			dialogWidth = 575;
			
		UIControl_TextureRegion topImage = (UIControl_TextureRegion)UIControlFactory.Instance().CreateControl("DailyReward_Top");
		topImage.SetPos(new Vector2(0, 0));
		topImage.SetWidthUniformly(dialogWidth);
		height += topImage.Height();
		UISystem.AddControl(topImage);
		allControls.Add(topImage);
		
		UIControl_Text uninterruptedText = (UIControl_Text)UIControlFactory.Instance().CreateControl("DailyReward_UninterruptedText");
		// Horizontally centred, two thirds of the way down the top image and offset by its y
		// position.
		uninterruptedText.SetPos(new Vector2(topImage.Width() / 2, 2 * (topImage.Height() / 3) + topImage.GetDimensions().y));
		UISystem.AddControl(uninterruptedText);
		allControls.Add(uninterruptedText);
		uninterruptedText.SetText("Collect " + Mathf.Max(0, s_UninterruptedDaysReward - DailyRewardChecker.GetUninterruptedDays()) + " more rewards\nfor " + s_UninterruptedDaysRewardCoins + " free coins!");
		// The font grows by one point per 30 pixels of width over 320, with a floor of 14. A
		// 640-wide screen gives 20 + 10 = 30, and a 200-wide screen gives 20 - 4 = 16.
		int fontSize = Mathf.Max(14, 20 + (Screen.width - 320)/30);
		uninterruptedText.SetFontSize(fontSize);
		
		for(int day = 0; day < 5; ++day) 
		{
			UIControl_TextureRegion item = (UIControl_TextureRegion)UIControlFactory.Instance().CreateControl("DailyReward_Item");
			item.SetWidthUniformly(dialogWidth);
			item.SetPos(new Vector2(0, height));
			height += item.Height();
			UISystem.AddControl(item);
			allControls.Add(item);
			
			// Rows up to and including the current day number get a check, so day number 0 checks
			// only the first row.
			if(day <= DailyRewardChecker.DayNumber())
			{
				UIControl_TextureRegion checkImage = (UIControl_TextureRegion)UIControlFactory.Instance().CreateControl("DailyReward_Check");
				checkImage.SetWidthUniformly(item.Height());
				checkImage.SetPos(new Vector2(dialogWidth - item.Height(), item.GetDimensions().y));
				UISystem.AddControl(checkImage);
				allControls.Add(checkImage);
			}
			
			UIControl_Text itemText = (UIControl_Text)UIControlFactory.Instance().CreateControl("DailyReward_Text");
			itemText.SetPos(new Vector2(item.Width() / 2, item.Height() / 2 + item.GetDimensions().y));
			UISystem.AddControl(itemText);
			allControls.Add(itemText);
			itemText.SetText("Day " + (day + 1) + ": " + GetRewardCoinsForDay(day) + " coins");
			itemText.SetFontSize(fontSize);
		}
		
		okButton = (UIControl_Button)UIControlFactory.Instance().CreateControl("DailyReward_Bottom");
		okButton.SetPos(new Vector2(0, height));
		okButton.SetWidthUniformly(dialogWidth);
		height += okButton.Height();
		UISystem.AddControl(okButton);
		allControls.Add(okButton);

		float controlsShiftX = (Screen.width - dialogWidth)/2;
		// The offset centres the whole stack, whose height is the top image, five items and the
		// button.
		float controlsShiftY = (Screen.height - height)/2;
		
		Vector2 controlsDelta = new Vector2(controlsShiftX, controlsShiftY);

		// Move each to place it on the screen.
		for(int i = 0; i < allControls.length; ++i) 
		{
			UIControl control = (UIControl)allControls[i];
			control.Move(controlsDelta);
		}
		
		// The stored size lets Update detect a resize and rebuild the dialog.
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}

	public override void Begin(int previousMode)
	{
		RecreateControls();
		MotorTasks.Celebrate = true;
	}
	
	public override void Update()
	{
		if(okButton.ClickedOnce())
		{
			PlayerAttributes.ChangeMoneyByDelta(GetRewardCoinsForDay(DailyRewardChecker.DayNumber()), true);
			// The bonus is paid on the same press once the streak reaches
			// s_UninterruptedDaysReward, and the streak then restarts at 0.
			if(DailyRewardChecker.GetUninterruptedDays() >= s_UninterruptedDaysReward)
			{
				DailyRewardChecker.SetUninterruptedDays(0);
				PlayerAttributes.ChangeMoneyByDelta(s_UninterruptedDaysRewardCoins, true);
			}
			DailyRewardChecker.SetAwarded();
			SetLogicMode(GameModes.GirlStatement);
		}
		
		if(Screen.width != screenWidth
		|| Screen.height != screenHeight)
		{
			RecreateControls();
		}
	}
	
	public override void End(int nextMode)
	{
		DestroyControls();
	}
	
	public virtual int GetRewardCoinsForDay(int dayNumber)
	{
		// Index 0 pays 50 coins and index 4 pays 250.
		return (dayNumber + 1) * 50;
	}
}
