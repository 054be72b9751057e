using UnityEngine;

[System.Serializable]
public class DailyRewardChecker
{
	private static bool s_ShouldAward;
	private static int s_DayNumber;

	private static int Today() { return (int)(System.DateTime.Today.Ticks / System.TimeSpan.TicksPerDay); }

	public static void StartCheck() { Update(); }

	/// <summary>
	/// Today's state from the last day rewarded: none today yet means a reward; the day after a
	/// reward moves on to the next of five days, a missed day starts again at the first.
	/// </summary>
	public static void Update()
	{
		int lastDay = PlayerPrefs.GetInt("DailyReward_LastDay");
		int dayNumber = PlayerPrefs.GetInt("DailyReward_DayNumber");
		s_ShouldAward = lastDay != Today();
		if (lastDay == Today()) s_DayNumber = dayNumber;
		else if (lastDay == Today() - 1) s_DayNumber = (dayNumber + 1) % 5;
		else
		{
			s_DayNumber = 0;
			SetUninterruptedDays(0);
		}
	}

	public static bool ShouldAward() { return s_ShouldAward; }
	public static int DayNumber() { return s_DayNumber; }

	public static void SetAwarded()
	{
		PlayerPrefs.SetInt("DailyReward_LastDay", Today());
		PlayerPrefs.SetInt("DailyReward_DayNumber", s_DayNumber);
		SetUninterruptedDays(GetUninterruptedDays() + 1);
		s_ShouldAward = false;
	}

	public static int GetUninterruptedDays() { return PlayerPrefs.GetInt("DailyReward_UninterruptedDays"); }
	public static void SetUninterruptedDays(int days) { PlayerPrefs.SetInt("DailyReward_UninterruptedDays", days); }

	public static void RescheduleNotifications()
	{
		LocalNotifications.Schedule(System.DateTime.Now.AddDays(1), "Your daily reward is waiting for you!", Build.GetGameTitle(), Build.GetGameTitle());
	}
}
