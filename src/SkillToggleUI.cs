using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives the four skill-bar slots: fills each icon by its cooldown progress and flashes a spinning
/// circle when that slot's skill is used.
/// </summary>
public class SkillToggleUI : MonoBehaviour 
{
	List<UISprite> SkillSetsSprite = new List<UISprite>();		// 4 skill icons
	List<UISprite> SkillSetsShadow = new List<UISprite>();
	List<UISprite> SkillSetsCircle = new List<UISprite>();
	/// <summary>
	/// Skill ids per slot, indexed into Globals.PSkillSystem.skills; every slot starts at id 0
	/// until UpdateIcon assigns one.
	/// </summary>
	List<int> SkillSetsIDs = new List<int>();
	public Color Active_DefaultColor;
	public Color Active_CoolDownColor;
	public Color Active_ShadowColor;

	public Color InActive_DefaultColor;
	public Color InActive_CoolDownColor;
	public Color InActive_ShadowColor;

	public float CircleFadeRate = 1.0f;
	public float CircleSpinRate = 60.0f;
	/// <summary>
	/// Upper bound for circle alpha; with 2.0 and a fade rate of 1.0, a fully flashed circle takes
	/// two seconds to reach zero.
	/// </summary>
	public float AlphaLimit = 2.0f;

	// Singleton
	public static SkillToggleUI instance = null;

	// Use this for initialization
	private void Start()
	{
		// Set in Start, so callers reaching instance from another Awake will still see null.
		instance = this;

		// Get Sprites from Active Skill set
		Transform SkillSet = this.transform.FindChild("ActiveSet");	// get skill set object
		DebugUtils.Assert(SkillSet != null, "Cant find Active Set");

		// The slot count of 4 is fixed here, in UpdateSkillCD and in the id fill below; the child
		// names Skill0 to Skill3 must exist under ActiveSet.
		for (int i = 0; i < 4; ++i)	// assign to skillset array
		{
			// Get Skill Icon
			UISprite Skill = DebugUtils.FindChild(SkillSet, "Skill" + i).GetComponent<UISprite>();
			DebugUtils.Assert(Skill != null, "Cant find Active Set Skill" + i + " UISprite");
			SkillSetsSprite.Add(Skill);

			// Get Skill Icon Shadow
			UISprite ShadowSkill = DebugUtils.FindChild(SkillSet, "Skill" + i + "Shadow").GetComponent<UISprite>();
			DebugUtils.Assert(ShadowSkill != null, "Cant find Active Set Skill" + i + "Shadow UISprite");
			SkillSetsShadow.Add(ShadowSkill);

			// Set Skill Shadow Color
			SkillSetsShadow[i].color = Active_ShadowColor;

			// Get skill circle
			UISprite Circle = DebugUtils.FindChild(SkillSet, "Skill" + i + "Circle").GetComponent<UISprite>();
			DebugUtils.Assert(Circle != null, "Cant find Active Set Skill" + i + "Circle UISprite");
			SkillSetsCircle.Add(Circle);
		}

		// Fills ids after the sprites so every list holds exactly four entries before Update reads
		// them by index.
		for (int i = 0; i < 4; ++i)
			SkillSetsIDs.Add(0);
	}

	// Update Icon when slotting in new skills
	public void UpdateIcon(int SkillIndex, string IconName, int SkillID)
	{
		// SkillIndex must be 0 to 3, or the list indexer throws.
		SkillSetsSprite[SkillIndex].spriteName = IconName;
		SkillSetsShadow[SkillIndex].spriteName = IconName;
		SkillSetsIDs[SkillIndex] = SkillID;
	}

	// Update is called once per frame
	private void Update()
	{
		UpdateSkillCD();	// Update corresponding skill CD on every update

		// Lerp fade of the circle to background
		// Rotate circles 
		foreach(var circle in SkillSetsCircle)
		{
			float alpha = circle.color.a;
			alpha -= CircleFadeRate * Time.deltaTime;
			// Clamps at zero so repeated frames never drive alpha negative.
			alpha = (alpha < 0.0f) ? 0.0f : alpha;
			circle.color = new Color(circle.color.r, circle.color.g, circle.color.b, alpha);
			// constant rotation
			circle.transform.Rotate(0,0, CircleSpinRate * Time.deltaTime);
		}
	}

	// Called when a skill is used, and the circle becomes brighter and then fades back to black
	public void SkillWasUsed(int index)
	{
		float alpha = SkillSetsCircle[index].color.a;
		// Each use adds one full alpha step; quick repeated uses stack up to AlphaLimit.
		alpha += 1.0f;
		alpha = (alpha > AlphaLimit) ? AlphaLimit : alpha;
		SkillSetsCircle[index].color = new Color(SkillSetsCircle[index].color.r, SkillSetsCircle[index].color.g, SkillSetsCircle[index].color.b, alpha);
	}

	// Update the cooldown visual of every slotted skill
	private void UpdateSkillCD()
	{
		for (int i = 0; i < 4; ++i)
		{
			// Get id of the corresponding skillset
			int id = SkillSetsIDs[i];
			// Get cd percent of the corresponding skill set
			float percent = GetCDPercent(Globals.PSkillSystem.skills[id]);
			// Set fill amount
			SkillSetsSprite[i].fillAmount = percent;

			// Set Color of skills based on whether they are ready to use
			SkillSetsSprite[i].color = (percent < 1.0f) ? Active_CoolDownColor : Active_DefaultColor;
		}
	}


	private float GetCDPercent(SkillBase skill)
	{
		// Ratio of elapsed time to the effective cooldown, for example 1.5 s elapsed against a 3 s
		// timing and a modifier of 1 gives 0.5. It is not clamped, so values above 1 read as
		// ready, and a zero timing or modifier divides by zero.
		return skill.timeSinceLastFire / skill.skillCooldownTiming[skill.skillCounter] / skill.skillCooldownModifier;
	}

}
