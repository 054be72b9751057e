/*
 * Plays scenes through PlayerLoop to check events around the turns: the daily reward and its
 * streak, level up, achievements, breakup by choice or by low score, the free build's full-version
 * offer, the greeting on resume, and pause reaching the middleware. Each test sets PlayerPrefs and
 * GirlAttributes before a scene starts. It then reads results from the drawn screen, the printed
 * output, GameModes or the stored values.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameEventTests : GameTest
{
	/// <summary>
	/// Stores the three daily reward values and a name, resets the game state, starts the game
	/// scene, and runs one frame before the test looks at it.
	/// </summary>
	private static void StartWithReward(int lastDay, int dayNumber, int uninterruptedDays)
	{
		PlayerPrefs.SetInt("DailyReward_LastDay", lastDay);
		PlayerPrefs.SetInt("DailyReward_DayNumber", dayNumber);
		PlayerPrefs.SetInt("DailyReward_UninterruptedDays", uninterruptedDays);
		GirlAttributes.SetString("Name", "Ruby");
		GameController.ResetStateForNewGame();
		Start(Loader.SCENE_GAME);
		Do("wait 1");
	}

	[Fact]
	public void DailyRewardPaysTodaysCoinsOnceADay()
	{
		// Day index 1 was paid yesterday, so today is index 2, shown as Day 3 and worth 150 coins
		// at 50 per day. The streak of 2 becomes 3, leaving 27 of 30, and three days show a check.
		// The 100 is the money before the reward.
		StartWithReward(Today - 1, 1, 2);
		string screen = Look();
		Assert.Contains(" Day 1: 50 coins\n", screen);
		Assert.Contains(" Day 5: 250 coins\n", screen);
		Assert.Equal(3, Regex.Matches(screen, "dailyreward_check").Count);
		Assert.Contains("Collect 27 more rewards", screen);
		Tap("OK");
		Assert.Equal(100 + 150, PlayerAttributes.GetMoney());
		Assert.Equal(3, DailyRewardChecker.GetUninterruptedDays());
		Until("Kiss");
		// A second start on the same day must not show the reward again.
		Start(Loader.SCENE_GAME);
		Assert.DoesNotContain("Day 1", Do("wait 1", "look"));
	}

	[Fact]
	public void TheStreakBonusComesAfter29Days()
	{
		// Index 4 wraps back to Day 1 for 50 coins. The thirtieth day of the streak adds 1000 and
		// restarts the count at 1.
		StartWithReward(Today - 1, 4, 29);
		Assert.Contains("Collect 0 more rewards", Look());
		Tap("OK");
		Assert.Equal(100 + 50 + 1000, PlayerAttributes.GetMoney());
		Assert.Equal(1, DailyRewardChecker.GetUninterruptedDays());
	}

	[Fact]
	public void RewardDayFollowsTheDates()
	{
		// At first the reward is due at index 0, and once SetAwarded is called it is not due again
		// that day.
		DailyRewardChecker.Update();
		Assert.True(DailyRewardChecker.ShouldAward());
		Assert.Equal(0, DailyRewardChecker.DayNumber());
		DailyRewardChecker.SetAwarded();
		DailyRewardChecker.Update();
		Assert.False(DailyRewardChecker.ShouldAward());
		// Paid yesterday at index 4, the reward is due again at index 0 and the streak reads 1.
		PlayerPrefs.SetInt("DailyReward_LastDay", Today - 1);
		PlayerPrefs.SetInt("DailyReward_DayNumber", 4);
		DailyRewardChecker.Update();
		Assert.True(DailyRewardChecker.ShouldAward());
		Assert.Equal(0, DailyRewardChecker.DayNumber());
		Assert.Equal(1, DailyRewardChecker.GetUninterruptedDays());
		// After a two-day gap, both the index and the streak fall to 0.
		PlayerPrefs.SetInt("DailyReward_LastDay", Today - 2);
		DailyRewardChecker.Update();
		Assert.Equal(0, DailyRewardChecker.DayNumber());
		Assert.Equal(0, DailyRewardChecker.GetUninterruptedDays());
	}

	[Fact]
	public void LevelUpIsShownThenPlayGoesOn()
	{
		NewGame(0);
		// The score is 99 before the kiss. The kiss must lead to level 2, and after OK play
		// returns to PlayerEmote.
		GirlAttributes.SetInt("Score", 99);
		Until("Kiss");
		Tap("Kiss");
		Until("Level up!\\nYou reached level 2");
		Tap("OK");
		Until("Kiss");
		Assert.Equal(GameModes.PlayerEmote, Mode());
	}

	[Fact]
	public void AchievementsAreAwardedOnceAndShownInTurn()
	{
		// One girl already dated and a Tell a friend tap make two achievements due. They must
		// appear one after the other, each closed by OK.
		PlayerPrefs.SetInt("Stat_GirlsDated", 1);
		Start(Loader.SCENE_MAINMENU);
		Tap("Tell a friend");
		NewGame(0);
		Until("Kiss");
		Tap("Kiss");
		Until("Achievement unlocked!\\nFirst date");
		Tap("OK");
		Until("Achievement unlocked!\\nTold a friend");
		Tap("OK");
		Until("Speak");
		Assert.Equal(1, PlayerPrefs.GetInt("Achievement_ToldSomeone"));
		// A fresh check after both are shown finds nothing, so each achievement is awarded only
		// once.
		Achievements.Update();
		Assert.False(Achievements.HasAwardedAchievements());
	}

	[Fact]
	public void BreakupPleadsThenEndsTheGame()
	{
		PlayerPrefs.SetInt("CurrentGameVersion", 1);
		ToActivities();
		// The first Break up is answered with Stay and play goes on; the second is answered with
		// Leave.
		Tap("Break up (0)");
		Until("Please don't leave me");
		Tap("Stay");
		Until("Speak");
		Tap("Break up (0)");
		Until("Leave");
		Tap("Leave");
		Until("Game over");
		Assert.Contains("It's over", Look());
		Assert.False(GirlAttributes.CanResumeGame());
		// The game-over screen holds for more than 340 frames, scene 10 loads within the next 20,
		// and the screen that follows offers no Resume.
		Assert.DoesNotContain("scene", Do("wait 340"));
		Assert.Contains("scene 10", Do("wait 20"));
		Assert.DoesNotContain("Resume", Do("wait 1", "look"));
	}

	[Fact]
	public void AScoreBelowTheBreakupLineEndsTheGame()
	{
		NewGame(0);
		// Starting at -46, a single Frown must take the score past the breakup line and end the
		// game.
		GirlAttributes.SetInt("Score", -46);
		Until("Kiss");
		Tap("Frown");
		Until("Game over");
	}

	[Fact]
	public void TheFreeVersionOffersTheFullVersionPastTheTurnLimit()
	{
		NewGame(0);
		// Starting at 14 turns, the free build stops at the full-version offer.
		GirlAttributes.SetInt("TotalTurns", 14);
		Until("No thanks");
		Assert.Contains("full version", Look());
		// Neither No thanks nor an unpaid Buy leaves GetFullVersion mode; the offer is drawn
		// again.
		Tap("No thanks");
		Do("wait 3");
		Assert.Equal(GameModes.GetFullVersion, Mode());
		Until("No thanks");
		Assert.Contains("store: the full version is not paid for", Tap("Buy"));
		Assert.True(Build.IsFreeVersion());
		Do("wait 3");
		Assert.Equal(GameModes.GetFullVersion, Mode());
		Until("No thanks");
		// After 449 more frames the mode is GetFullFeedback, and two frames later it is
		// GetFullVersion again.
		Do("wait 449");
		Assert.Equal(GameModes.GetFullFeedback, Mode());
		Do("wait 2");
		Assert.Equal(GameModes.GetFullVersion, Mode());
		Until("No thanks");
		// Ownership takes effect within one frame: the offer goes, MotorTasks.Celebrate is set,
		// and play resumes with TotalTurns at 16.
		InAppPurchaseManager.Get().TestSetFullVersionOwned(true);
		Do("wait 1");
		Assert.DoesNotContain("No thanks", Look());
		Assert.True(MotorTasks.Celebrate);
		Until("Speak");
		Assert.Equal(16, GirlAttributes.GetInt("TotalTurns"));
	}

	[Fact]
	public void ResumeGreetsThePlayerOnce()
	{
		PlayerPrefs.SetInt("CurrentGameVersion", 1);
		// The reward is already paid today, so Resume goes straight to play. The Returned greeting
		// must come first and then give way after the next Speak.
		PlayerPrefs.SetInt("DailyReward_LastDay", Today);
		GirlAttributes.SetString("Name", "Ruby");
		GameController.ResetStateForNewGame();
		GirlAttributes.SetInt("Mood", MoodTypes.Happy);
		Start(Loader.SCENE_MAINMENU);
		Tap("Resume");
		KissThenWaitForActivities();
		Assert.Equal(MoodTypes.Returned, MotorTasks.LastGirlStatement.Mood);
		Tap("Speak");
		Do("wait 1");
		Assert.NotEqual(MoodTypes.Returned, MotorTasks.LastGirlStatement.Mood);
	}

	[Fact]
	public void PauseAndResumeReachTheMiddleware()
	{
		NewGame(0);
		// Carriage returns are removed so the check also passes with Windows line endings. Each
		// command must print exactly one middleware line.
		Assert.Equal("middleware paused\nmiddleware resumed\n", Do("pause", "resume").Replace("\r", ""));
	}
}
