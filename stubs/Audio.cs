// Stand-ins for the audio: voice, sound effects and music play nothing.
using UnityEngine;

public class VOPlayer
{
	public static void Initialise() {}
	public static void Speak(string text) {}
}

public class SoundFX { public static void PlayAudioClip(string clip) {} }

public class MusicJukebox
{
	public static void Initialise() {}
	public static void Update() {}
	public static void Shutdown() {}
	public static void ClearPlayedInitialMusic() {}
}

/// <summary>The menu music's object: the first one lives through scene loads, later copies go.</summary>
public class MusicPlayer : MonoBehaviour
{
	public static MusicPlayer s_MusicPlayer;

	public virtual void Awake()
	{
		if (s_MusicPlayer != null)
		{
			Object.Destroy(gameObject);
			return;
		}
		s_MusicPlayer = this;
		DontDestroyOnLoad(gameObject);
	}

	public virtual void OnDisable() { if (s_MusicPlayer == this) s_MusicPlayer = null; }
}
