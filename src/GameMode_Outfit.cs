/*
 * A game mode with no behaviour of its own: Begin, Update, End and OnGUI all stay empty.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_Outfit : GameLogicMode
{
	public GameMode_Outfit() {}
}
