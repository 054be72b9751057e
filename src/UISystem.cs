/*
 * Holds one static list of controls that every page shares, and draws it through a single hidden
 * GameObject whose Drawer runs OnGUI. Initialise creates that object, and Update turns a mouse
 * press into the m_Clicked flag of at most one button. Shutdown empties the list and drops the
 * object, so a later Initialise starts afresh.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UISystem
{
	private static List<UIControl> s_Controls = new List<UIControl>();
	private static GameObject s_Object;

	/// <summary>
	/// The behaviour of the hidden object: draws the visible controls in the order added.
	/// </summary>
	public class Drawer : MonoBehaviour
	{
		public virtual void OnGUI()
		{
			// The loop runs over a copy, so a Draw that adds or removes controls cannot break it.
			foreach (UIControl control in s_Controls.ToArray())
			{
				if (control.m_Visible) control.Draw();
			}
		}
	}

	public static void Initialise()
	{
		// A repeated call does nothing, so no second Drawer ever draws each control twice.
		if (s_Object != null) return;
		s_Object = new GameObject("UISystem");
		s_Object.AddComponent(typeof(Drawer));
	}

	public static void AddControl(UIControl control) { s_Controls.Add(control); }
	public static void RemoveControl(UIControl control) { s_Controls.Remove(control); }
	public static void RemoveAllControls() { s_Controls.Clear(); }
	public static UIControl GetControlByName(string name) { return s_Controls.Find(c => c.m_Name == name); }

	/// <summary>
	/// Ends every click; a mouse press marks the last added visible button under it.
	/// </summary>
	public static void Update()
	{
		UIControl pressed = null;
		if (Input.GetMouseButtonDown(0))
		{
			float x = Input.mousePosition.x;
			// Input counts y from the bottom and GUI rects count it from the top, so y is flipped:
			// on a 960-high screen, a press at 900 becomes 60.
			float y = Screen.height - Input.mousePosition.y;
			foreach (UIControl control in s_Controls)
			{
				Rect r = control.GetDimensions();
				// Only visible buttons count, and the bounds are half-open, so a press at exactly
				// r.x + r.width misses.
				if (control is UIControl_Button && control.m_Visible && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height)
					pressed = control;
			}
		}
		foreach (UIControl control in s_Controls)
		{
			// Buttons that were not hit, and every button on a frame with no press, are set false,
			// so a click lasts only until the next Update.
			if (control is UIControl_Button) ((UIControl_Button)control).m_Clicked = (control == pressed);
		}
	}

	public static void Shutdown()
	{
		RemoveAllControls();
		if (s_Object != null) Object.Destroy(s_Object);
		s_Object = null;
	}
}
