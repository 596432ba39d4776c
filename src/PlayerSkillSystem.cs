using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's skills, one per SkillBase.SkillID in the enum's order. Keys 1 to 4 fire the skill
/// whose skeleton sits in that skill-bar slot, aimed at the 3D cursor, once its cooldown has passed.
/// </summary>
public class PlayerSkillSystem : MonoBehaviour
{
	public List<SkillBase> skills = new List<SkillBase>();
	public bool[] SkillDisabled = new bool[6];

	void Start()
	{
		skills.Add(new ActualSkillPacketBurst());
		skills.Add(new ActualSkillChainSaw());
		skills.Add(new ActualSkillDash());
		skills.Add(new ActualSkillHeal());
		skills.Add(new ActualSkillDDOS());
		skills.Add(new ActualSkillBlock());
	}

	void Update()
	{
		// Every skill cools down, and its combo ends once it has been idle for offlineTiming.
		foreach (SkillBase skill in skills)
		{
			skill.timeSinceLastFire += Time.deltaTime;
			if (skill.timeSinceLastFire >= skill.offlineTiming)
				skill.skillCounter = 0;
		}

		if (!Globals.PlayerHasControl || !Globals.InGame || Globals.IsGamePaused)
			return;

		for (int slot = 0; slot < 4; ++slot)
		{
			if (Input.GetKey(KeyCode.Alpha1 + slot) && UseSkill(SkillUI.instance.SkillIconBtns[slot].ChildSkeleton.SkeletonID))
				SkillToggleUI.instance.SkillWasUsed(slot);
		}
	}

	/// <summary>
	/// Fires the skill at the 3D cursor unless it is disabled or still cooling down; true when it
	/// fired.
	/// </summary>
	public bool UseSkill(int id)
	{
		SkillBase skill = skills[id];
		if (SkillDisabled[id] || skill.timeSinceLastFire < skill.skillCooldownTiming[skill.skillCounter] * skill.skillCooldownModifier)
			return false;

		skill.MakeSpawner(transform.position, Globals.Mouse3D.transform.position);
		skill.timeSinceLastFire = 0.0f;
		if (skill.skillCounter < skill.limitSkillComboCounter)
			skill.skillCounter++;
		return true;
	}
}
