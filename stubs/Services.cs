// Stand-ins for the advert, analytics, local notification, store and middleware services.
// The store never takes a payment: the full version stays unpaid unless a test marks it owned.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Analytics { public static void LogEvent(string name) {} }

public class Adverts
{
	public static bool disableAds;
	public static void ShowFullscreen(string location) { if (!disableAds) PlayerLoop.Print("advert " + location); }
	public static void ShowMoreApps() { if (!disableAds) PlayerLoop.Print("advert more apps"); }
}

public class LocalNotifications
{
	public static List<string> s_Scheduled = new List<string>();
	public static void Schedule(DateTime when, string text, string title, string action) { s_Scheduled.Add(when.ToString("yyyy-MM-dd") + " " + text); }
	public static void CancelAll() { s_Scheduled.Clear(); }
}

public class InAppPurchaseManager
{
	private static InAppPurchaseManager s_Instance;
	private bool m_FullVersionOwned;

	public static InAppPurchaseManager Get()
	{
		if (s_Instance == null) s_Instance = new InAppPurchaseManager();
		return s_Instance;
	}
	public virtual bool IsFullVersionOwned() { return m_FullVersionOwned; }
	public virtual void BuyFullVersion() { PlayerLoop.Print("store: the full version is not paid for"); }
	public virtual void Shutdown() { PlayerLoop.Print("store shut down"); }
	/// <summary>For tests only: nothing in the game or the start calls it.</summary>
	public virtual void TestSetFullVersionOwned(bool owned) { m_FullVersionOwned = owned; }
}

public class Middleware
{
	public static void Update(MonoBehaviour caller) {}
	public static void OnPause() { PlayerLoop.Print("middleware paused"); }
	public static void OnResume() { PlayerLoop.Print("middleware resumed"); }
}
