/*
 * The girl says, in the talk bubble and aloud, that the player lacks coins; once the motor system
 * has emptied Speak, Update loads the store scene.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_OfferCoins : GameLogicMode
{
	public GameMode_OfferCoins() {}

	public override void Begin(int previousMode)
	{
		string text = "Sorry <PlayerName>, you don't have enough coins for that. Get some more in the store!";
		UITasks.TalkBubble = text;
		MotorTasks.Speak = text;
	}

	public override void Update()
	{
		// Once she has said it, the store opens.
		if (MotorTasks.Speak.Length == 0) Loader.DoLoad(Loader.SCENE_STORE);
	}
}
