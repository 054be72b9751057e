// Stand-in for the Unity player: the scenes as the game's scene files would hold them, the frame
// loop, and text commands in place of touches and keys. Prints scene loads, URLs, logs and Quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class PlayerLoop
	{
		public static TextWriter Out = Console.Out;
		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static int s_NextLevel = -1;
		internal static bool s_Quit;
		private static List<GameObject> s_Destroyed = new List<GameObject>();

		public static void Print(string line) { Out.WriteLine(line); }

		/// <summary>Calls a behaviour's method by name, as Unity does, when it has one.</summary>
		internal static void Call(Component component, string method, params object[] args)
		{
			MethodInfo m = component is MonoBehaviour ? component.GetType().GetMethod(method) : null;
			if (m != null) m.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Destroy(GameObject obj) { if (!s_Destroyed.Contains(obj)) s_Destroyed.Add(obj); }

		private static List<MonoBehaviour> Behaviours()
		{
			return s_Objects.ToArray().SelectMany(o => o.m_Components.OfType<MonoBehaviour>()).ToList();
		}

		private static void Remove(GameObject obj)
		{
			if (!s_Objects.Remove(obj)) return;
			foreach (Component c in obj.m_Components) Call(c, "OnDisable");
		}

		/// <summary>Update, LateUpdate and OnGUI on every live behaviour; destruction and a scene load end the frame.</summary>
		public static void Frame()
		{
			foreach (string phase in new[] { "Update", "LateUpdate", "OnGUI" })
			{
				if (phase == "OnGUI") GUI.s_Drawn.Clear();
				foreach (MonoBehaviour b in Behaviours())
				{
					if (!b.m_Started)
					{
						b.m_Started = true;
						Call(b, "Start");
					}
					Call(b, phase);
				}
			}
			foreach (GameObject o in s_Objects.ToArray()) if (o.animation != null) o.animation.Advance();
			foreach (GameObject o in s_Destroyed.ToArray()) Remove(o);
			s_Destroyed.Clear();
			if (s_NextLevel >= 0)
			{
				int level = s_NextLevel;
				s_NextLevel = -1;
				Load(level);
			}
		}

		private static void Load(int level)
		{
			foreach (GameObject o in s_Objects.ToArray()) if (!o.m_Kept) Remove(o);
			Print("scene " + level);
			GameObject obj;
			if (level == Loader.SCENE_LOADER) new GameObject("Loader").AddComponent(typeof(LoaderController));
			else if (level == Loader.SCENE_MATCHMAKING || level == Loader.SCENE_CHARACTERGENERATION)
			{
				obj = new GameObject("GirlGeneration");
				obj.AddComponent(typeof(GirlGenerationController));
				for (int i = 0; i < 5; i++) ((GirlAttribTmp)obj.AddComponent(typeof(GirlAttribTmp))).HudIndex = i;
			}
			else if (level == Loader.SCENE_GAME) new GameObject("Game").AddComponent(typeof(GameController));
			else if (level == Loader.SCENE_MAINMENU)
			{
				new GameObject("MainScreen").AddComponent(typeof(MainScreenController));
				obj = new GameObject("MusicPlayer");
				obj.AddComponent(typeof(AudioSource));
				obj.AddComponent(typeof(MusicPlayer));
			}
			else Print("scene " + level + " is empty: this code holds no scripts for it");
		}

		/// <summary>Ends every object, kept ones too, then loads the scene and runs one frame.</summary>
		public static void Start(int level)
		{
			foreach (GameObject o in s_Objects.ToArray()) Remove(o);
			s_Destroyed.Clear();
			s_Quit = false;
			Load(level);
			Frame();
		}

		/// <summary>tap X Y, key NAME, wait N, look, pause, resume. False once the game has quit.</summary>
		public static bool Command(string line)
		{
			string[] w = line.Trim().Split(' ');
			switch (w[0])
			{
				case "tap":
					Input.mousePosition = new Vector3(float.Parse(w[1]), Screen.height - float.Parse(w[2]), 0);
					Input.s_MouseDown = true;
					Frame();
					Input.s_MouseDown = false;
					break;
				case "key":
					Input.s_Key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
					Frame();
					Input.s_Key = KeyCode.None;
					break;
				case "wait":
					for (int i = int.Parse(w[1]); i > 0 && !s_Quit; i--) Frame();
					break;
				case "look":
					foreach (string drawn in GUI.s_Drawn) Print(drawn);
					break;
				case "pause":
				case "resume":
					foreach (MonoBehaviour b in Behaviours()) Call(b, "OnApplicationPause", w[0] == "pause");
					break;
				case "":
					break;
				default:
					Print("unknown command: " + line);
					break;
			}
			return !s_Quit;
		}

		public static void Run(TextReader input)
		{
			Start(Loader.SCENE_MAINMENU);
			string line;
			while (!s_Quit && (line = input.ReadLine()) != null) Command(line);
		}
	}
}
