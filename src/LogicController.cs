using System.Collections.Generic;

[System.Serializable]
public class LogicController
{
	private Dictionary<int, LogicMode> m_Modes;
	private LogicMode m_CurrentMode;
	private int m_CurrentModeId;
	private int m_NextModeId;
	private bool m_SwitchNoted;

	public virtual bool Initialise()
	{
		m_Modes = new Dictionary<int, LogicMode>();
		m_CurrentMode = null;
		m_CurrentModeId = -1;
		m_SwitchNoted = false;
		return true;
	}

	public virtual void RegisterMode(LogicMode mode, int id) { m_Modes[id] = mode; }

	/// <summary>
	/// Only notes the next mode; the last call before Update wins.
	/// </summary>
	public virtual void SetLogicMode(int id)
	{
		m_NextModeId = id;
		m_SwitchNoted = true;
	}

	public virtual LogicMode GetCurrentMode() { return m_CurrentMode; }
	public virtual int CurrentModeId() { return m_CurrentModeId; }

	public virtual void Update()
	{
		// A switch noted in Begin is made too, before that mode's Update.
		while (m_SwitchNoted)
		{
			m_SwitchNoted = false;
			int previousModeId = m_CurrentModeId;
			if (m_CurrentMode != null) m_CurrentMode.End(m_NextModeId);
			m_CurrentModeId = m_NextModeId;
			m_CurrentMode = m_Modes[m_CurrentModeId];
			m_CurrentMode.Begin(previousModeId);
		}
		if (m_CurrentMode != null) m_CurrentMode.Update();
	}
}
