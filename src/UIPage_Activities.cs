/*
 * Shows the activity menu while UITasks.ActivitiesMenu is set. It builds one text button for each
 * activity offered when the menu opens and removes them when the menu closes. A clicked activity
 * or the speak button is reported through UITasks.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UIPage_Activities : UIPage
{
	private UIControl_Button m_Speak;
	private Dictionary<UIControl_TextButton, ActivityDef> m_Buttons;

	public override void Initialise() { m_Speak = (UIControl_Button)AddControl("Activities_Speak"); }

	public override void Update()
	{
		SetVisible(UITasks.ActivitiesMenu);
		// The buttons are made each time the menu opens, for the activities offered then.
		if (UITasks.ActivitiesMenu && m_Buttons == null)
		{
			m_Buttons = new Dictionary<UIControl_TextButton, ActivityDef>();
			foreach (ActivityDef activity in ActivitySheet.Instance().GetActivities())
			{
				if (!activity.IsOffered()) continue;
				UIControl_TextButton button = (UIControl_TextButton)UIControlFactory.Instance().CreateControl("Activities_Button");
				// Each button is stacked one button height lower than the last, so the third one
				// (Count 2) moves down by twice the height from its laid-out position.
				button.Move(new Vector2(0, m_Buttons.Count * button.Height()));
				// The label shows the name and the money change, for example "Name (-20)".
				button.SetText(activity.Name + " (" + activity.MoneyChange + ")");
				UISystem.AddControl(button);
				m_Buttons[button] = activity;
			}
		}
		else if (!UITasks.ActivitiesMenu && m_Buttons != null)
		{
			// The next opening builds new buttons and checks IsOffered again.
			foreach (UIControl_TextButton button in m_Buttons.Keys) UISystem.RemoveControl(button);
			m_Buttons = null;
		}
		if (m_Buttons != null)
		{
			foreach (KeyValuePair<UIControl_TextButton, ActivityDef> button in m_Buttons)
			{
				// ClickedOnce clears the flag of every button; if several report a click in the
				// same update, the last one enumerated wins.
				if (button.Key.ClickedOnce()) UITasks.SelectedActivity = button.Value;
			}
		}
		if (m_Speak.ClickedOnce()) UITasks.SpeakSelected = true;
	}
}
