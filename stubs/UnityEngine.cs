// Stand-in for the Unity engine: only the UnityEngine members that the game's scripts call.
// PlayerLoop.cs drives them frame by frame; art and animation clips are blank placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// This casts to GameObject, so passing a component throws InvalidCastException here, while
		/// Unity's Destroy removes just that component.
		/// </summary>
		public static void Destroy(Object obj) { PlayerLoop.Destroy((GameObject)obj); }
		/// <summary>
		/// The same cast makes a component throw here, while Unity accepts a component and keeps
		/// its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).m_Kept = true; }
	}

	public class Component : Object { public GameObject gameObject; }

	public class MonoBehaviour : Component { internal bool m_Started; }

	public class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_Kept;
		public Transform transform = new Transform();
		public Animation animation;

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.s_Objects.Add(this);
		}
		public static GameObject Find(string name) { return PlayerLoop.s_Objects.Find(o => o.name == name); }
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			m_Components.Add(component);
			PlayerLoop.Call(component, "Awake");
			return component;
		}
		public Component GetComponent(Type type) { return m_Components.Find(type.IsInstanceOfType); }
		public Component[] GetComponents(Type type) { return m_Components.FindAll(type.IsInstanceOfType).ToArray(); }
	}

	public class Transform
	{
		public Vector3 position;
		public void Rotate(Vector3 eulerAngles) {}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Mathf
	{
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public class Random
	{
		private static System.Random s_Random = new System.Random();
		/// <summary>
		/// NextDouble stays below 1, while Unity's Random.value can also return 1.
		/// </summary>
		public static float value { get { return (float)s_Random.NextDouble(); } }
		public static int Range(int min, int max) { return s_Random.Next(min, max); }
	}

	/// <summary>
	/// This is fixed at a thirtieth of a second, while Unity measures it for each frame.
	/// </summary>
	public class Time { public static float deltaTime = 1f / 30f; }

	public class Screen { public static int width = 640, height = 960; }

	public enum RuntimePlatform { IPhonePlayer, Android }

	public class Application
	{
		public static bool isEditor = false;
		public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;
		public static void LoadLevel(int level) { PlayerLoop.s_NextLevel = level; }
		public static void OpenURL(string url) { PlayerLoop.Print("url " + url); }
		public static void Quit()
		{
			PlayerLoop.Print("quit");
			PlayerLoop.s_Quit = true;
		}
	}

	/// <summary>Kept in a text file of key=value lines: ./PlayerPrefs.txt, or the path in env PLAYERPREFS.</summary>
	public class PlayerPrefs
	{
		private static Dictionary<string, string> s_Values;
		private static string FilePath() { return System.Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; }

		private static Dictionary<string, string> Values()
		{
			if (s_Values == null)
			{
				s_Values = new Dictionary<string, string>();
				if (File.Exists(FilePath()))
				{
					foreach (string line in File.ReadAllLines(FilePath()))
					{
						int i = line.IndexOf('=');
						if (i > 0) s_Values[line.Substring(0, i)] = line.Substring(i + 1);
					}
				}
			}
			return s_Values;
		}
		private static void Save() { File.WriteAllLines(FilePath(), Values().Select(v => v.Key + "=" + v.Value)); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string value;
			// int.Parse throws on a stored value that is not a whole number, while Unity returns
			// the default for a key of another type.
			return Values().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static string GetString(string key)
		{
			string value;
			return Values().TryGetValue(key, out value) ? value : "";
		}
		public static void SetString(string key, string value)
		{
			Values()[key] = value;
			// The whole file is rewritten on every change, while Unity writes to disk on Save or
			// at quit.
			Save();
		}
		public static void DeleteAll()
		{
			Values().Clear();
			Save();
		}
	}

	/// <summary>Loads "path.txt" from the Resources folder beside the build.</summary>
	public class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
		}
		public static void UnloadUnusedAssets() {}
	}

	public class TextAsset : Object { public string text; }

	/// <summary>A blank placeholder that carries its art name.</summary>
	public class Texture : Object { public Texture(string art) { name = art; } }

	public class Debug
	{
		public static void Log(object message) { PlayerLoop.Print("log " + message); }
		public static void LogWarning(object message) { PlayerLoop.Print("warning " + message); }
		public static void LogError(object message) { PlayerLoop.Print("error " + message); }
	}

	public enum KeyCode { None, Escape }

	public class Input
	{
		internal static bool s_MouseDown;
		internal static KeyCode s_Key;
		/// <summary>Bottom-left origin, as in Unity.</summary>
		public static Vector3 mousePosition;
		/// <summary>
		/// Only one key can be down on a frame here, while Unity tracks several keys at once.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return s_Key == key; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_MouseDown; }
	}

	public class Camera : Component { public static Camera main = new Camera(); }

	public class AudioSource : Component { public float volume = 1f; }

	public enum WrapMode { Default, ClampForever }

	public class AnimationClip { public float length = 1f; }

	public class AnimationState
	{
		public float time;
		public AnimationClip clip = new AnimationClip();
	}

	/// <summary>Every clip is a placeholder one second long; the playing clip's time grows each frame.</summary>
	public class Animation
	{
		private Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		private string m_Playing;
		public WrapMode wrapMode;

		public AnimationState this[string clip]
		{
			get
			{
				if (!m_States.ContainsKey(clip)) m_States[clip] = new AnimationState();
				return m_States[clip];
			}
		}
		public void Play(string clip)
		{
			m_Playing = clip;
			this[clip].time = 0;
		}
		public void CrossFade(string clip) { Play(clip); }
		public bool IsPlaying(string clip)
		{
			return m_Playing == clip && (wrapMode == WrapMode.ClampForever || this[clip].time < this[clip].clip.length);
		}
		public void Sample() {}
		internal void Advance() { if (m_Playing != null) this[m_Playing].time += Time.deltaTime; }
	}

	/// <summary>Records what is drawn this frame, a line each: "label X Y W H text" or "image X Y W H art".</summary>
	public class GUI
	{
		internal static List<string> s_Drawn = new List<string>();
		public static void Label(Rect r, string text) { Draw("label", r, text); }
		public static void DrawTexture(Rect r, Texture texture) { Draw("image", r, texture.name); }
		private static void Draw(string kind, Rect r, string what)
		{
			s_Drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0} {2:0} {3:0} {4:0} {5}", kind, r.x, r.y, r.width, r.height, (what ?? "").Replace("\n", "\\n")));
		}
	}
}
