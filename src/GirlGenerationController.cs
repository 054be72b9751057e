/*
 * Shows a carousel of candidate girls, each defined by a GirlAttribTmp component on this object,
 * and lets the player step through them, rematch, pick one to start a game, or open customising.
 * Update keeps calling Initialise_Internal until at least five candidate components exist; that
 * call builds the UI once and shows the current candidate through LoadGirl. LoadGirl makes the
 * matching component current, refreshes the text and gauges from GirlAttributes, and replaces the
 * on-screen Character. A two-state machine in Update slides the old character out, then loads the
 * next one at the opposite edge and slides it in to x = 0.
 */
using System;
using UnityEngine;

[Serializable]
public class GirlGenerationController : MonoBehaviour
{
	private UIControl_Button m_ButtonNext;
	private UIControl_Button m_ButtonPrevious;
	private UIControl_Button m_ButtonSelect;
	private UIControl_Button m_ButtonRematch;
	private UIControl_Button m_ButtonCustomise;
	private UIControl_Text m_GirlName;
	private UIControl_Text m_GirlNumber;
	private UIControl_Text m_LikesDislikes;
	private UIControl_Text m_AttributesLeft;
	private UIControl_Text m_AttributesRight;
	private UnityScript.Lang.Array m_Gauges;
	/// <summary>
	/// Index into the candidate list, kept in 0..m_TotalCharacters-1 by the wrap-around in Update.
	/// </summary>
	private int m_CurrentGirl;
	private bool m_Initialised;
	private Character m_Character;
	/// <summary>
	/// X where the next loaded character appears: 0 before the first step, then -m_GirlOffset after
	/// Previous or +m_GirlOffset after Next.
	/// </summary>
	private float m_GirlInitialXPos;
	/// <summary>
	/// 0 takes button input and slides the character toward the centre; 1 slides it out to
	/// -m_GirlInitialXPos before the next candidate is loaded.
	/// </summary>
	private int m_State;
	private float m_GirlMovingSpeed = 4f;
	private float m_GirlOffset = 3f;
	private int m_TotalCharacters;
	private int m_UglyTintHackCounter;
	/// <summary>
	/// Cleared for each new character so its first selection animation starts with Play rather than
	/// CrossFade.
	/// </summary>
	private bool m_WasAnimSet;

	//--------------------------
	// MEMBER FUNCTIONS
	//--------------------------
	public virtual void LoadGirl(int index)
	{
		// Bone modifications are cleared before another candidate is made current.
		GirlAttributes.ResetBoneMods();
		var components = gameObject.GetComponents(typeof(GirlAttribTmp));
		// Only the component whose HudIndex equals index is made current. If none matches, the UI
		// and the new character use whatever GirlAttributes already holds.
		foreach (GirlAttribTmp att in components)
		{
			if (index == att.HudIndex)
			{
				att.MakeCurrent();
				break;
			}
		}
		// Runs after MakeCurrent because UpdateControls reads the now-current attributes.
		UpdateControls();
		if (m_Character != null)
		{
			// The previous character is shut down before its replacement is built, so two never
			// coexist.
			m_Character.Shutdown();
			m_Character = null;
		}
 
		GirlAttributes.ClearSpreadsheetFlag("pumpkin_mask");
		// Both variant options depend on whether the player's first name equals a fixed value.
		GirlAttributes.SetUseZVirus(PlayerAttributes.GetFirstName() == "ZombieMaster");
		GirlAttributes.SetVampireEnabled(PlayerAttributes.GetFirstName() == "Dracula");
		m_Character = new Character(new CharacterAttributes(), -1);
		// A half turn about the vertical axis.
		m_Character.GetGameObject().transform.Rotate(new Vector3(0, 180, 0));
		// Placed at the entry side chosen by the last Previous or Next press. State 0 then slides
		// it toward x = 0.
		m_Character.GetGameObject().transform.position = new Vector3(m_GirlInitialXPos, 0, 0);
		m_Character.UglyTintHack();
		m_WasAnimSet = false;
	}
	public virtual bool Initialise_Internal()
	{
		var components = gameObject.GetComponents(typeof(GirlAttribTmp));
		// Counts the candidate components only; the array itself is not kept.
		m_TotalCharacters = 0;
		foreach (GirlAttribTmp att in components)
		{
			m_TotalCharacters++;
		}
		// Returns false while fewer than five candidates exist, so Update retries every frame
		// until enough are present.
		if (m_TotalCharacters < 5)
		{
			return false;
		}
		
		UISystem.Initialise();
		// The controls are created and registered only once, so a repeated initialise does not
		// duplicate them.
		if (m_ButtonNext == null)
		{
			UISystem.AddControl(UIControlFactory.Instance().CreateControl("CharacterInfo_Background"));
			m_ButtonNext = (UIControl_Button)UIControlFactory.Instance().CreateControl("CharacterInfo_ButtonNext");
			m_ButtonPrevious = (UIControl_Button)UIControlFactory.Instance().CreateControl("CharacterInfo_ButtonPrevious");
			m_ButtonSelect = (UIControl_Button)UIControlFactory.Instance().CreateControl("CharacterInfo_ButtonSelect");
			m_ButtonRematch = (UIControl_Button)UIControlFactory.Instance().CreateControl("CharacterInfo_ButtonRematch");
			m_GirlName = (UIControl_Text)UIControlFactory.Instance().CreateControl("GirlSelect_GirlName");
			m_GirlNumber = (UIControl_Text)UIControlFactory.Instance().CreateControl("GirlSelect_GirlNumber");
			m_LikesDislikes = (UIControl_Text)UIControlFactory.Instance().CreateControl("GirlSelect_LikesDislikes");
			m_AttributesLeft = (UIControl_Text)UIControlFactory.Instance().CreateControl("GirlSelect_Attributes_Left");
			m_AttributesRight = (UIControl_Text)UIControlFactory.Instance().CreateControl("GirlSelect_Attributes_Right");
			m_ButtonCustomise = (UIControl_Button)UIControlFactory.Instance().CreateControl("CharacterInfo_ButtonCustomise");
			UISystem.AddControl(UIControlFactory.Instance().CreateControl("CharacterInfo_NameBackground"));
			UISystem.AddControl(m_ButtonNext);
			UISystem.AddControl(m_ButtonPrevious);
			UISystem.AddControl(m_ButtonSelect);
			UISystem.AddControl(m_ButtonRematch);
			UISystem.AddControl(m_GirlName);
			UISystem.AddControl(m_GirlNumber);
			UISystem.AddControl(m_LikesDislikes);
			UISystem.AddControl(m_AttributesLeft);
			UISystem.AddControl(m_AttributesRight);
			UISystem.AddControl(m_ButtonCustomise);
			m_Gauges = UIPage_GirlInfo.CreateGauges();
			for (int i = 0; i < m_Gauges.length; i++)
			{
				UISystem.AddControl((UIControl)m_Gauges[i]);
			}
		}
		GirlAttributes.SetFacialMapping(false);
		// Shows the candidate at m_CurrentGirl, which is 0 on first entry.
		LoadGirl(m_CurrentGirl);
		m_Initialised = true;
		return true;
	}
	public virtual void UpdateControls()
	{
		m_GirlName.SetText(GirlAttributes.GetString("Name"));
		// The shown number is 1-based: index 0 displays "#1".
		m_GirlNumber.SetText("#" + (m_CurrentGirl + 1));
		m_LikesDislikes.SetText(GirlAttributes.GetLikesDislikesString(string.Empty, false));
		m_AttributesLeft.SetText(GirlAttributes.GirlInfoLeftString());
		m_AttributesRight.SetText(GirlAttributes.GirlInfoRightString());
		UIPage_GirlInfo.UpdateGauges(m_Gauges);
	}
	public virtual void Update()
	{
		m_UglyTintHackCounter++;
		// Re-applies the tint when the counter reaches 30 and restarts the count.
		if (m_UglyTintHackCounter == 30 && m_Character != null)
		{
			m_Character.UglyTintHack();
			m_UglyTintHackCounter = 0;
		}
		if (m_Initialised == false)
		{
			// Until initialising succeeds, nothing below runs: no input, movement, animation or UI
			// update.
			m_Initialised = Initialise_Internal();
			if (m_Initialised == false)
			{
				return;
			}
		}
		float xPos;
		float overshoot;
		Vector3 pos;
		switch (m_State)
		{
			case 0:
			{
				// IDLE
				if (m_ButtonPrevious.ClickedOnce())
				{
					// Previous makes the new girl enter from the negative side. In state 1 the old
					// one exits to +m_GirlOffset. Wrap example with 5 candidates: index 0 becomes
					// -1, which becomes 4.
					m_GirlInitialXPos = -m_GirlOffset;
					m_CurrentGirl--;
					m_State = 1;
					if (m_CurrentGirl < 0)
					{
						m_CurrentGirl = m_TotalCharacters - 1;
					}
				}
				// If Previous and Next are both clicked in the same frame, both run: the index
				// ends where it started and the Next offset is used.
				if (m_ButtonNext.ClickedOnce())
				{
					m_GirlInitialXPos = m_GirlOffset;
					m_CurrentGirl++;
					m_State = 1;
					if (m_CurrentGirl >= m_TotalCharacters)
					{
						m_CurrentGirl = 0;
					}
				}
				// The m_State == 0 guards ignore these buttons in a frame where Next or Previous
				// has already started a transition.
				if (m_State == 0 && m_ButtonRematch.Clicked())
				{
					// Reloads character generation directly, with no loading screen.
					Loader.DoLoad(Loader.SCENE_CHARACTERGENERATION, false);
					return;
				}
				if (m_State == 0 && m_ButtonSelect.Clicked())
				{
					GameController.ResetStateForNewGame();
					LoaderBackgroundImage.SetUseSpecificNextTime();
					Loader.DoLoad(Loader.SCENE_GAME);
					// Each selection extends one hair-colour streak and clears the others. Black
					// and brown both count as brunette, and any other colour clears all three.
					Stats.AddGirlDated();
					if (GirlAttributes.GetInt("HairColor") == (int)HairColour.Blond)
					{
						Stats.AddBlondeInARow();
					}
					else
					{
						Stats.ClearBlondesInARow();
					}
					if (GirlAttributes.GetInt("HairColor") == (int)HairColour.Black || GirlAttributes.GetInt("HairColor") == (int)HairColour.Brown)
					{
						Stats.AddBrunetteInARow();
					}
					else
					{
						Stats.ClearBrunettesInARow();
					}
					if (GirlAttributes.GetInt("HairColor") == (int)HairColour.Red)
					{
						Stats.AddRedHairInARow();
					}
					else
					{
						Stats.ClearRedHairInARow();
					}
					return;
				}
				if (m_State == 0 && m_ButtonCustomise.Clicked())
				{
					// Non-free builds reset game state and open the editor; free builds are sent
					// to the store.
					if (Build.IsFreeVersion() == false)
					{
						GameController.ResetStateForNewGame();
						LoaderBackgroundImage.SetUseSpecificNextTime();
						Loader.DoLoad(Loader.SCENE_CHARACTEREDITOR);
					}
					else 
					{
						Loader.DoLoad(Loader.SCENE_STORE);
					}
					return;
				}
				if (m_Character != null)
				{
					// The slide stops once the character is within 0.01 of the centre. At speed 4
					// and 60 frames per second it moves about 0.067 per frame, so travelling in
					// from 3 takes about 45 frames.
					if (Mathf.Abs(m_Character.GetGameObject().transform.position.x) > 0.01f)
					{
						// IDLE - LERP POS
						if (m_Character.GetGameObject().transform.position.x > 0)
						{
							xPos = m_Character.GetGameObject().transform.position.x - (m_GirlMovingSpeed * Time.deltaTime);
							pos = m_Character.GetGameObject().transform.position;
							pos.x = xPos;
							m_Character.GetGameObject().transform.position = pos;
						}
						else
						{
							xPos = m_Character.GetGameObject().transform.position.x + (m_GirlMovingSpeed * Time.deltaTime);
							pos = m_Character.GetGameObject().transform.position;
							pos.x = xPos;
							m_Character.GetGameObject().transform.position = pos;
						}
						// IDLE - KEEP OFFSCREEN
						if (m_GirlInitialXPos < 0 && m_Character.GetGameObject().transform.position.x > 0)
						{
							pos = m_Character.GetGameObject().transform.position;
							pos.x = 0;
							m_Character.GetGameObject().transform.position = pos;
						}
						if (m_GirlInitialXPos > 0 && m_Character.GetGameObject().transform.position.x < 0)
						{
							pos = m_Character.GetGameObject().transform.position;
							pos.x = 0;
							m_Character.GetGameObject().transform.position = pos;
						}
					}
				}
				break;
			}
			case 1:
			{
				// The exit side is opposite the side the next girl will enter from. For Next,
				// m_GirlInitialXPos is 3, so the old girl leaves toward -3 and the new one arrives
				// from +3.
				var girlExitTarget = -m_GirlInitialXPos;
				// Compares with > 0 rather than a tolerance. This works because the edge check
				// below snaps x exactly onto the target, which makes the difference 0 on the
				// following frame.
				if (m_Character != null && Mathf.Abs(m_Character.GetGameObject().transform.position.x - girlExitTarget) > 0)
				{
					// IDLE - LERP TO POS
					if (m_Character.GetGameObject().transform.position.x > girlExitTarget)
					{
						xPos = m_Character.GetGameObject().transform.position.x - (m_GirlMovingSpeed * Time.deltaTime);
						pos = m_Character.GetGameObject().transform.position;
						pos.x = xPos;
						m_Character.GetGameObject().transform.position = pos;
					}
					else
					{
						xPos = m_Character.GetGameObject().transform.position.x + (m_GirlMovingSpeed * Time.deltaTime);
						pos = m_Character.GetGameObject().transform.position;
						pos.x = xPos;
						m_Character.GetGameObject().transform.position = pos;
					}
					overshoot = m_Character.GetGameObject().transform.position.x - girlExitTarget;
					// IDLE - EDGE CHECK
					if ((m_GirlInitialXPos < 0 && overshoot > 0) || (m_GirlInitialXPos > 0 && overshoot < 0))
					{
						pos = m_Character.GetGameObject().transform.position;
						pos.x = girlExitTarget;
						m_Character.GetGameObject().transform.position = pos;
					}
				}
				else
				{
					// The exit has finished: the new candidate is loaded at m_GirlInitialXPos and
					// control returns to the idle state.
					LoadGirl(m_CurrentGirl);
					m_State = 0;
				}
				break;
			}
		}

		// Runs every frame after the state machine, so a newly loaded character gets its first
		// selection animation in the same frame.
		SetRandomSelectAnim(m_Character);

		if (m_Character != null)
		{
			// The character is updated before the UI system.
			m_Character.Update();
		}
		UISystem.Update();
	}
	public virtual void OnDisable()
	{
		MusicJukebox.ClearPlayedInitialMusic();
		UISystem.Shutdown();
	}
	public virtual void SetRandomSelectAnim(Character character)
	{
		// Picks one of four selection clips at random, but only when none of them is still
		// running.
		GameObject c = character.GetGameObject();

		// only play random animation if existing one has finished
		UnityScript.Lang.Array animArray = new UnityScript.Lang.Array();
		animArray.Add("selection_00");
		animArray.Add("selection_01");
		animArray.Add("selection_02");
		animArray.Add("selection_03");
		for (int i = 0; i < animArray.length; i++)
		{
			// With ClampForever a finished clip can still report IsPlaying, so elapsed time is
			// compared with clip length to tell a running clip from a finished one.
			if (c.animation.IsPlaying((string)animArray[i]))
			{
				float time = c.animation[(string)animArray[i]].time;
				float dur = c.animation[(string)animArray[i]].clip.length;
				if (time < dur)
				{
					// animation is playing and not done
					return;
				}
			}
		}

		// The int overload of Random.Range excludes the maximum, giving indices 0 to 3.
		int n = UnityEngine.Random.Range(0, animArray.length);
		string anim = (string)animArray[n];

		// Fade in select animation
		if (m_WasAnimSet)
		{
			// After the first clip, later clips blend from the previous pose; the first one starts
			// immediately.
			c.animation.CrossFade(anim);
		}
		else
		{
			c.animation.Play(anim);
			m_WasAnimSet = true;
		}
		
		// Starts the clip from its beginning, holds the last frame once done, and samples so the
		// pose applies at once.
		c.animation[anim].time = 0;
		c.animation.wrapMode = WrapMode.ClampForever;
		c.animation.Sample();
	}
}
