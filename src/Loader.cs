/*
 * Maps scene names to build indices and starts scene changes. DoLoad records the target in
 * NextLevel and unloads unused assets. It then either opens the loader scene, whose controller
 * later loads NextLevel, or loads the target scene directly. The one-argument overload always goes
 * through the loader scene.
 */
using System;
using UnityEngine;

[Serializable]
public class Loader
{
	//--------------------------
	// STATIC VARIABLES
	//--------------------------
	[NonSerialized]
	public static int SCENE_BOOT = 0;
	[NonSerialized]
	public static int SCENE_LOADER = 1;
	[NonSerialized]
	public static int SCENE_MATCHMAKING = 2;
	[NonSerialized]
	public static int SCENE_CHARACTERGENERATION = 3;
	[NonSerialized]
	public static int SCENE_GAME = 4;
	[NonSerialized]
	public static int SCENE_CUTSCENE = 5;
	[NonSerialized]
	public static int SCENE_CHARACTEREDITOR = 6;
	[NonSerialized]
	public static int SCENE_UISYSTEMTEST = 7;
	[NonSerialized]
	public static int SCENE_STATS = 8;
	[NonSerialized]
	public static int SCENE_BUYMEMOREINFO = 9;
	[NonSerialized]
	public static int SCENE_MAINMENU = 10;
	[NonSerialized]
	public static int SCENE_ACHIEVEMENTS = 11;
	[NonSerialized]
	public static int SCENE_DEBUG = 12;
	[NonSerialized]
	public static int SCENE_DIALOGDEBUGGER = 13;
	[NonSerialized]
	public static int SCENE_STORE = 14;
	/// <summary>
	/// The loader scene's target when nothing has set one yet.
	/// </summary>
	[NonSerialized]
	public static int NextLevel = SCENE_MATCHMAKING;

	[NonSerialized]
	public static bool UseLoadingScreen = false;
	
	//--------------------------
	// STATIC FUNCTIONS
	//--------------------------
	public static void DoLoad(int nextLevel)
	{
		// Overload that always uses the loading screen.
		Loader.DoLoad(nextLevel, true);
	}

	public static void DoLoad(int nextLevel, bool useLoadingScreen)
	{
		// NextLevel is recorded even for a direct load, so it always names the last requested
		// scene.
		NextLevel = nextLevel;
		UseLoadingScreen = useLoadingScreen;
		Resources.UnloadUnusedAssets();
		if (useLoadingScreen)
		{
			Application.LoadLevel(SCENE_LOADER);
		}
		else
		{
			Application.LoadLevel(nextLevel);
		}
	}
}
