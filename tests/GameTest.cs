using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game in the player loop as the start does, from a new player's save.
/// </summary>
public abstract class GameTest
{
	protected static readonly int Today = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Config.s_Values = null;
		Application.platform = RuntimePlatform.IPhonePlayer;
		InAppPurchaseManager.Get().TestSetFullVersionOwned(false);
		Achievements.s_Awarded.Clear();
		for (int i = 0; i < 5; i++) DialogueSheet.Instance().UpdateRenewTurns();
	}

	protected static string Run(Action action)
	{
		StringWriter output = new StringWriter();
		PlayerLoop.Out = output;
		action();
		return output.ToString();
	}

	protected static string Start(int scene) { return Run(() => PlayerLoop.Start(scene)); }
	protected static string Do(params string[] commands) { return Run(() => { foreach (string c in commands) PlayerLoop.Command(c); }); }
	protected static string Look() { return Do("look"); }

	/// <summary>
	/// Taps the middle of the label that reads text, then runs the frame that handles the tap.
	/// </summary>
	protected static string Tap(string text)
	{
		string[] f = Look().Split('\n').Select(l => l.TrimEnd('\r').Split(' ', 6)).First(l => l[0] == "label" && l[5] == text);
		return Do("tap " + (int.Parse(f[1]) + int.Parse(f[3]) / 2) + " " + (int.Parse(f[2]) + int.Parse(f[4]) / 2), "wait 1");
	}

	/// <summary>
	/// Runs frames until the screen shows text; what was printed meanwhile.
	/// </summary>
	protected static string Until(string text)
	{
		string printed = "";
		for (int i = 0; i < 600; i++)
		{
			if (Look().Contains(text)) return printed;
			printed += Do("wait 1");
		}
		throw new Exception("never shown: " + text);
	}

	/// <summary>
	/// The game scene with a new partner of that dialogue type, today's reward already given.
	/// </summary>
	protected static void NewGame(int dialogueType)
	{
		GirlAttributes.SetString("Name", "Ruby");
		GirlAttributes.SetInt("DialogueType", dialogueType);
		GameController.ResetStateForNewGame();
		PlayerPrefs.SetInt("DailyReward_LastDay", Today);
		Start(Loader.SCENE_GAME);
	}

	/// <summary>
	/// A new game played up to the activities menu: the first statement, then a kiss.
	/// </summary>
	protected static void ToActivities()
	{
		NewGame(0);
		KissThenWaitForActivities();
	}

	protected static void KissThenWaitForActivities()
	{
		Until("Kiss");
		Tap("Kiss");
		Until("Speak");
	}

	protected static int Mode() { return GameLogicController.CurrentModeIdS(); }
}
