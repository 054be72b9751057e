/*
 * Draws a text label in a rectangle through Unity's immediate-mode GUI.
 */
using UnityEngine;

[System.Serializable]
public class MYGUI
{
	public static void Label(Rect r, string text) { GUI.Label(r, text); }
}
