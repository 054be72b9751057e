/*
 * On its first Update, chooses between the daily reward and activity feedback. It also replaces
 * all local notifications with one per day for the next 29 days. Finally, it sets whether ads are
 * disabled according to whether the build is free and requests an interstitial.
 */
using UnityEngine;

[System.Serializable]
public class GameMode_Initial : GameLogicMode
{
	public GameMode_Initial() {}
	
	public override void Update()
	{		
		DailyRewardChecker.Update();
		if(DailyRewardChecker.ShouldAward())
			SetLogicMode(GameModes.DailyReward);
		else
			SetLogicMode(GameModes.ActivityFeedback);

		LocalNotifications.CancelAll();

		System.DateTime day;
		// Days 1 to 29 each get one message, and a random value picks one of four texts with equal
		// chance. The fourth text varies by build.
		for(int i = 1; i < 30; i++){
			day = System.DateTime.Now.AddDays(i);
			
			float random = Random.value;
			if(random < 0.25f)
				LocalNotifications.Schedule(day, "Fancy watching a film? X " + GirlAttributes.GetString("Name"), Build.GetGameTitle(), Build.GetGameTitle());
			else if(random < 0.5f)
				LocalNotifications.Schedule(day, "hey " + PlayerAttributes.GetFirstName() + " how are you. i feel hungry and bored, let's get together for dinner and drinks x x x " + GirlAttributes.GetString("Name"), Build.GetGameTitle(), Build.GetGameTitle());
			else if(random < 0.75f)
				LocalNotifications.Schedule(day, "i'm bored. Xx " + GirlAttributes.GetString("Name"), Build.GetGameTitle(), Build.GetGameTitle());
			else if (Build.IsMVG()) 
				LocalNotifications.Schedule(day, PlayerAttributes.GetFirstName() + " pick me up at 9 and lets have fun. I'll be waiting for you honey X xx " + GirlAttributes.GetString("Name"), Build.GetGameTitle(), Build.GetGameTitle());
			else
				LocalNotifications.Schedule(day, "I will pop by to pick you up at 9:30 tonight. Let's have a lot of fun. X " + GirlAttributes.GetString("Name"), Build.GetGameTitle(), Build.GetGameTitle());
		}		
		
		DailyRewardChecker.RescheduleNotifications();
		
		// Ads are disabled for non-free builds before the interstitial is requested.
		Adverts.disableAds = !Build.IsFreeVersion();
		Adverts.ShowFullscreen("interstitial");
	}
}
