// Stand-ins for the 3D character renderer, cameras, scenery and debug overlays: they let the
// scripts run and draw nothing. A character is an object with placeholder animations.
using UnityEngine;

public class CharacterAttributes {}

public class Character
{
	private GameObject m_Object;

	public Character(CharacterAttributes attributes, int outfit)
	{
		m_Object = new GameObject("Character");
		m_Object.animation = new Animation();
	}
	public virtual GameObject GetGameObject() { return m_Object; }
	public virtual void Update() {}
	public virtual void Shutdown() { Object.Destroy(m_Object); }
	public virtual void UpdateSkins() {}
	public virtual void UglyTintHack() {}
}

public class PositionCamera { public static void DoPosition() {} }

public class FreeCamera
{
	public static void Initialise(Camera camera) {}
	public static void Update() {}
}

public class FixedCamera { public static void Update() {} }

public class Environment
{
	public static bool UseHauntedHouse;
	public static void Initialise() {}
	public static void Shutdown() {}
}

public class HeadTracking { public static void DoUpdate() {} }

public class TouchDetector { public static void DoUpdate() {} }

public class HudSystem { public static void DoGUI() {} }

public class FPSCount { public static void DoGUI() {} }

public class OnScreenDebug { public static void DoGUI() {} }

public class LoaderBackgroundImage { public static void SetUseSpecificNextTime() {} }

public class LevelChecker { public static void Update() {} }
