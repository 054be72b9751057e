/*
 * Drives the game scene through the shared loop helpers and checks how turns, emotes, activities,
 * coins and the menu button change saved attributes, stats, the current mode and the printed
 * screen. Most tests start from NewGame or ToActivities, advance with wait frames, tap labels by
 * their text, then read the results back. The later tests call game classes directly instead:
 * LogicController with probe modes to pin the order of Begin, End and Update, DialogueSheet for
 * entry choice, ProcessScoreChange for level and breakup thresholds, and GameMode_ActivitySelect
 * for coin checks and outfit tokens.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
	[Fact]
	public void StartSchedulesNotificationsAndMovesOn()
	{
		NewGame(0);
		// The notifications are already scheduled when the scene starts, so the count is checked
		// before any frame runs.
		Assert.Equal(29 + 1, LocalNotifications.s_Scheduled.Count);
		Assert.Equal(GameModes.Initial, Mode());
		// Each single frame here advances exactly one mode: Initial, then ActivityFeedback, then
		// GirlStatement.
		Do("wait 1");
		Assert.Equal(GameModes.ActivityFeedback, Mode());
		Do("wait 1");
		Assert.Equal(GameModes.GirlStatement, Mode());
	}

	[Fact]
	public void SheSaysAStatementForHerMoodTypeAndLevel()
	{
		PlayerPrefs.SetString("FirstName", "Sam");
		NewGame(1);
		// Two frames are the same two steps the previous test takes one at a time; dialogue type 1
		// with a saved first name picks the intro line that greets the player by that name.
		Do("wait 2");
		Assert.Contains(" Hey Sam, ready for a wild night?\n", Look());
		Assert.Equal(MoodTypes.Intro, MotorTasks.LastGirlStatement.Mood);
		// The first statement counts as turn 1 and day 1; the Kiss button only appears in later
		// frames, so Until has to wait for it.
		Assert.Equal(1, GirlAttributes.GetInt("TotalTurns"));
		Assert.Equal(1, Stats.Get("DaysDated"));
		Assert.DoesNotContain("Kiss", Look());
		Until("Kiss");
	}

	[Fact]
	public void AnEmoteMovesHerScoreAndSheReacts()
	{
		NewGame(0);
		Until("Kiss");
		// Read before tapping: index 0 of EmoteFeedbacks is the score change Kiss gives for this
		// statement, and both the new score and the printed +n label must equal it.
		int kiss = MotorTasks.LastGirlStatement.EmoteFeedbacks[0];
		Tap("Kiss");
		Do("wait 1");
		Assert.Equal(kiss, GirlAttributes.GetInt("Score"));
		Assert.Contains(" +" + kiss + "\n", Look());
		Until("Speak");
		Assert.Equal(GameModes.ActivitySelect, Mode());
	}

	[Fact]
	public void AnActivityCostsCoinsMovesTheScoreAndSheAnswers()
	{
		// Cleared first so the assertion below shows the activity itself sets it.
		Environment.UseHauntedHouse = false;
		ToActivities();
		int score = GirlAttributes.GetInt("Score");
		string screen = Look();
		Assert.Contains(" Coins: 100\n", screen);
		Assert.Contains(" Coffee (-10)\n", screen);
		Assert.Contains(" Work a shift (50)\n", screen);
		// From 100 coins the -40 activity leaves 60, lowers her score by 5 and counts one Haunted
		// stat.
		Tap("Haunted house (-40)");
		Do("wait 1");
		Assert.Equal(60, PlayerAttributes.GetMoney());
		Assert.Equal(score - 5, GirlAttributes.GetInt("Score"));
		Assert.Equal(1, Stats.Get("Haunted"));
		Assert.True(Environment.UseHauntedHouse);
		Assert.Contains(" I was so scared!\n", Look());
		// The coin label only shows the new total some frames later, so the next turn waits for
		// it.
		Until(" Coins: 60\n");
		KissThenWaitForActivities();
		Assert.Equal(2, GirlAttributes.GetInt("TotalTurns"));
		// Once used, the haunted house is no longer offered on the next turn.
		Assert.DoesNotContain("Haunted house", Look());
	}

	/// <summary>
	/// Each row gives an activity label, the attribute key it writes, a starting value and the
	/// value expected after one tap; paired rows set and then clear the same key.
	/// </summary>
	[Theory]
	[InlineData("Buy a dress (-100)", "Outfits", "", "2")]
	[InlineData("Zombie potion (-20)", "ZVirus", "0", "1")]
	[InlineData("Antidote (-20)", "ZVirus", "1", "0")]
	[InlineData("Vampire bite (-20)", "Vampire", "0", "1")]
	[InlineData("Garlic soup (-5)", "Vampire", "1", "0")]
	[InlineData("Go on vacation (-200)", "OnVacation", "0", "1")]
	[InlineData("Come home (0)", "OnVacation", "1", "0")]
	[InlineData("Pumpkin mask (-15)", "Flags", "", "pumpkin_mask")]
	[InlineData("Take off mask (0)", "Flags", "pumpkin_mask", "")]
	public void SpecialActivitiesTakeEffect(string activity, string key, string before, string after)
	{
		// 1000 coins cover every row, the dearest being the 200-coin vacation.
		PlayerPrefs.SetInt("Money", 1000);
		ToActivities();
		// Written after the game is started so the activity sees this starting value.
		GirlAttributes.SetString(key, before);
		Tap(activity);
		Do("wait 1");
		Assert.Equal(after, GirlAttributes.GetString(key));
	}

	[Fact]
	public void TooFewCoinsSendsThePlayerToTheStore()
	{
		// 5 coins are below the coffee's 10: the tap shows the message, the money stays 5, and
		// within 150 frames the loader's scene 1 and then scene 14 load.
		PlayerPrefs.SetInt("Money", 5);
		ToActivities();
		Tap("Coffee (-10)");
		Until("enough coins");
		// Carriage returns are removed so the two-line match works on any line ending.
		Assert.Contains("scene 1\nscene 14", Do("wait 150").Replace("\r", ""));
		Assert.Equal(5, PlayerAttributes.GetMoney());
	}

	[Fact]
	public void ACutsceneActivityLoadsTheCutscene()
	{
		PlayerPrefs.SetInt("Money", 1000);
		PlayerPrefs.SetString("FirstName", "Sam");
		ToActivities();
		// The cutscene scene loads within the tap frame plus twelve more, and MotorTasks holds the
		// image name and the text with the first name filled in.
		Assert.Contains("scene 5", Tap("Fancy restaurant (-80)") + Do("wait 12"));
		Assert.Equal("cutscene_restaurant", MotorTasks.CutsceneImageName);
		Assert.Equal("Candlelight, soft music and you, Sam.", MotorTasks.CutsceneText);
	}

	[Fact]
	public void SpeakMovesToHerNextStatement()
	{
		ToActivities();
		// Speak skips the activity and starts the next statement, which counts as turn 2.
		Tap("Speak");
		Do("wait 1");
		Assert.Equal(GameModes.GirlStatement, Mode());
		Assert.Equal(2, GirlAttributes.GetInt("TotalTurns"));
		Until("Kiss");
	}

	[Fact]
	public void MenuReturnsToTheMainMenuWithResume()
	{
		// A saved version of 1 keeps the main menu from clearing the partner, so Resume is drawn
		// on return.
		PlayerPrefs.SetInt("CurrentGameVersion", 1);
		NewGame(0);
		Tap("Menu");
		Assert.Contains("scene 10", Do("wait 12"));
		Assert.Contains("Resume", Do("wait 1", "look"));
	}

	/// <summary>
	/// Records each callback in a shared log; a SwitchInBegin of 0 or more makes Begin request that
	/// mode once, because the field then goes back to -1.
	/// </summary>
	private class Probe : LogicMode
	{
		public string Name;
		public List<string> Log;
		public LogicController Controller;
		public int SwitchInBegin = -1;

		public override void Begin(int previousMode)
		{
			Log.Add(Name + ".Begin");
			if (SwitchInBegin >= 0) Controller.SetLogicMode(SwitchInBegin);
			SwitchInBegin = -1;
		}
		public override void Update() { Log.Add(Name + ".Update"); }
		public override void End(int nextMode) { Log.Add(Name + ".End"); }
	}

	[Fact]
	public void ModeSwitchesHappenBeforeTheModesUpdate()
	{
		// Requests take effect only in Update: of the two calls before it only the last, mode 0,
		// begins; A's request for mode 1 from inside Begin is carried out in the same Update, so
		// only B updates. Requesting the current mode again still ends and begins it.
		LogicController controller = new LogicController();
		controller.Initialise();
		List<string> log = new List<string>();
		controller.RegisterMode(new Probe { Name = "A", Log = log, Controller = controller, SwitchInBegin = 1 }, 0);
		controller.RegisterMode(new Probe { Name = "B", Log = log, Controller = controller }, 1);
		Assert.Equal(-1, controller.CurrentModeId());
		controller.SetLogicMode(1);
		controller.SetLogicMode(0);
		controller.Update();
		Assert.Equal(new[] { "A.Begin", "A.End", "B.Begin", "B.Update" }, log);
		log.Clear();
		controller.SetLogicMode(1);
		controller.Update();
		Assert.Equal(new[] { "B.End", "B.Begin", "B.Update" }, log);
	}

	[Fact]
	public void DialogueIsChosenByMoodTypeLevelAndRenewTurns()
	{
		DialogueSheet sheet = DialogueSheet.Instance();
		// The last argument decides whether an entry with RenewTurns left may be returned: at 1 it
		// is hidden with false but not with true, and one UpdateRenewTurns call makes it available
		// again.
		DialogueEntry wild = sheet.GetEntryWithParameters(MoodTypes.Intro, 2, 1, true);
		Assert.StartsWith("Hey", wild.Statement);
		Assert.StartsWith("Hi", sheet.GetEntryWithParameters(MoodTypes.Intro, 1, 1, true).Statement);
		wild.RenewTurns = 1;
		Assert.Null(sheet.GetEntryWithParameters(MoodTypes.Intro, 2, 1, false));
		Assert.Same(wild, sheet.GetEntryWithParameters(MoodTypes.Intro, 2, 1, true));
		sheet.UpdateRenewTurns();
		Assert.Same(wild, sheet.GetEntryWithParameters(MoodTypes.Intro, 2, 1, false));
		// A combination with no entry gives null rather than some other entry.
		Assert.Null(sheet.GetEntryWithParameters(MoodTypes.Breakup, 7, 0, true));
		// Draws are random, so 200 are taken: at level 2 every entry is at level 2 or below and
		// has the 4 bit in TypeMask, and at level 3 at least one level-3 entry comes up.
		IEnumerable<DialogueEntry> Draw(int level) => Enumerable.Range(0, 200).Select(i => sheet.GetEntryWithParameters(MoodTypes.Happy, 4, level, true));
		Assert.All(Draw(2), e => Assert.True(e.Level <= 2 && (e.TypeMask & 4) != 0));
		Assert.Contains(Draw(3), e => e.Level == 3);
	}

	[Fact]
	public void ScoreRaisesTheLevelOrEndsInABreakup()
	{
		// From the default attributes, +99 stays Happy with no level-up and one more point raises
		// the level to 2; then -150 gives Unhappy without a breakup and one more point down gives
		// the breakup.
		GameTasks.Reset();
		GirlAttributes.InitDefaultDynamic();
		GirlAttributes.ProcessScoreChange(99);
		Assert.False(GameTasks.DoLevelUp);
		Assert.Equal(MoodTypes.Happy, GirlAttributes.GetMood());
		GirlAttributes.ProcessScoreChange(1);
		Assert.True(GameTasks.DoLevelUp);
		Assert.Equal(2, GirlAttributes.GetLevel());
		GirlAttributes.ProcessScoreChange(-150);
		Assert.Equal(MoodTypes.Unhappy, GirlAttributes.GetMood());
		Assert.False(GameTasks.DoBreakup);
		GirlAttributes.ProcessScoreChange(-1);
		Assert.Equal(MoodTypes.Breakup, GirlAttributes.GetMood());
		Assert.True(GameTasks.DoBreakup);
	}

	[Fact]
	public void SelectionChecksCoinsAndReadsTheOutfitToken()
	{
		// OnGUI is called directly with a prepared selection: 30 coins exactly cover -30, so it
		// goes through, and the outfit_3 token among the others sets outfit 3, the Outfits string
		// and the selected index.
		GameLogicController.Instance().Initialise();
		MotorTasks.Reset();
		PlayerPrefs.SetInt("Money", 30);
		UITasks.SelectedActivity = new ActivityDef { Index = 3, MoneyChange = -30, Special = "setflag_x outfit_3 clearflag_y" };
		new GameMode_ActivitySelect().OnGUI();
		Assert.Equal(3, MotorTasks.OutfitIndex);
		Assert.Equal("3", GirlAttributes.GetString("Outfits"));
		Assert.Equal(3, MotorTasks.GetSelectedActivityIndex());

		// An outfit_ token without a number prints the parse error.
		UITasks.SelectedActivity = new ActivityDef { Index = 4, MoneyChange = 0, Special = "outfit_x" };
		Assert.Contains("error Failed to parse outfit index", Run(() => new GameMode_ActivitySelect().OnGUI()));

		// -31 is more than the coins held, so the index stays -1 and the next controller Update
		// switches to OfferCoins.
		MotorTasks.SetSelectedActivityIndex(-1);
		UITasks.SelectedActivity = new ActivityDef { Index = 4, MoneyChange = -31, Special = "" };
		new GameMode_ActivitySelect().OnGUI();
		Assert.Equal(-1, MotorTasks.GetSelectedActivityIndex());
		GameLogicController.Instance().Update();
		Assert.Equal(GameModes.OfferCoins, Mode());
	}
}
