using UnityEngine;

[System.Serializable]
public class GirlMotorSystem
{
	private Character m_Character;
	private string m_Speaking;
	private float m_SpeechTimer;
	private string m_Playing;

	public virtual void SetCharacter(Character character) { m_Character = character; }

	public virtual void Update()
	{
		// A line takes 0.05 s a character to say; a new line starts again.
		if (!string.IsNullOrEmpty(MotorTasks.Speak))
		{
			if (MotorTasks.Speak != m_Speaking)
			{
				m_Speaking = MotorTasks.Speak;
				m_SpeechTimer = 0.05f * m_Speaking.Length;
				VOPlayer.Speak(m_Speaking);
			}
			m_SpeechTimer -= Time.deltaTime;
			if (m_SpeechTimer <= 0)
			{
				MotorTasks.Speak = string.Empty;
				m_Speaking = null;
			}
		}
		if (MotorTasks.DoReact)
		{
			if (PlayToEnd(MotorTasks.ReactAnimation)) MotorTasks.DoReact = false;
		}
		else if (MotorTasks.Celebrate)
		{
			if (PlayToEnd("celebrate")) MotorTasks.Celebrate = false;
		}
	}

	/// <summary>
	/// Plays the clip once on the character; true once it has ended.
	/// </summary>
	private bool PlayToEnd(string clip)
	{
		Animation animation = m_Character.GetGameObject().animation;
		if (m_Playing != clip)
		{
			m_Playing = clip;
			animation.Play(clip);
			return false;
		}
		if (animation.IsPlaying(clip)) return false;
		m_Playing = null;
		return true;
	}
}
