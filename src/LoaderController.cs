/*
 * Runs in the loader scene and finishes the hand-off that Loader.DoLoad started. When a music
 * player object exists and the next scene is the game, or is character generation in an MVG build,
 * each frame lowers the music volume by 0.05 until it reaches zero, then destroys the player.
 * Otherwise it counts frames and loads Loader.NextLevel on the tenth. For example, at volume 1 the
 * fade takes 20 frames before the count starts.
 */
using System;
using UnityEngine;

[Serializable]
public class LoaderController : MonoBehaviour
{
	private int updates;

	//--------------------------
	// STATIC FUNCTIONS
	//--------------------------
	public static bool HasMusic()
	{
		return GameObject.Find("MusicPlayer") != null;
	}
	
	static public bool NeedToRemoveMusic()
	{
		// Only these destinations make the music fade out; for any other target the music is left
		// playing and the count starts at once.
		if (LoaderController.HasMusic() && (Loader.NextLevel == Loader.SCENE_GAME || (Loader.NextLevel == Loader.SCENE_CHARACTERGENERATION && Build.IsMVG())))
		{
			return true;
		}
		return false;
	}
	
	static public void UpdateRemoveMusic()
	{
		GameObject musicPlayer = GameObject.Find("MusicPlayer");
		if (musicPlayer != null)
		{
			AudioSource audioSrc = (AudioSource)musicPlayer.GetComponent(typeof(AudioSource));
			if (audioSrc != null)
			{
				// Clamped at 0 so the exact equality test below is reached rather than stepping
				// past zero.
				audioSrc.volume = Mathf.Max(audioSrc.volume - 0.05f, 0f);
				if (audioSrc.volume == 0f)
				{
					UnityEngine.Object.Destroy(musicPlayer);
					// The static reference is cleared together with the destroyed object.
					MusicPlayer.s_MusicPlayer = null;
				}
			}
		}
	}
	
	//--------------------------
	// MEMBER FUNCTIONS
	//--------------------------
	public static void RemoveMusicNow()
	{
		GameObject musicPlayer = GameObject.Find("MusicPlayer");
		if (musicPlayer != null)
		{
			AudioSource audioSrc = (AudioSource)musicPlayer.GetComponent(typeof(AudioSource));
			if (audioSrc != null)
			{
				// Destroys the player with no fade, but only if it has an AudioSource.
				UnityEngine.Object.Destroy(musicPlayer);
				MusicPlayer.s_MusicPlayer = null;
			}
		}
	}
	
	public virtual void Update()
	{
		if (LoaderController.NeedToRemoveMusic())
		{
			LoaderController.UpdateRemoveMusic();
		}
		else
		{
			updates++;
			// Uses == so the load is requested only once, even if Update keeps running.
			if (updates == 10)
			{
				Application.LoadLevel(Loader.NextLevel);
			}
		}
	}
}
