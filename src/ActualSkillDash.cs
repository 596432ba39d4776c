/*
 * BLINK's skill data: two cooldowns of 1.0 and 1.5 seconds, used in combo order by
 * PlayerSkillSystem.UseSkill, which moves skillCounter up to limitSkillComboCounter = 1. The combo
 * resets after 2 seconds idle. MakeSpawner starts the dash at the speed that covers the full
 * distance in DashTime.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// BLINK: the player dashes toward the aim over DashDistance plus DashRedCubeBonus per red cube,
/// in DashTime seconds; PlayerSpecificBehaviours ends the dash.
/// </summary>
public class ActualSkillDash : SkillBase
{
	/// <summary>
	/// Static, so every instance and PlayerSpecificBehaviours share one dash duration.
	/// </summary>
	public static float DashTime = 0.2f;

	public ActualSkillDash()
	{
		name = "Dash";
		SpawnerName = "nil";
		mySkillID = SkillID.BLINK;
		skillCooldownTiming = new List<float>();

		skillCooldownTiming.Add(1.0f);
		skillCooldownTiming.Add(1.5f);

		limitSkillComboCounter = skillCooldownTiming.Count - 1;

		offlineTiming = 2.0f;
		offlineTimingCooldown = 0.0f;

		// Runs in the constructor, so Globals.GameVariables must exist when
		// PlayerSkillSystem.Start creates the skill; zeros give a modifier of 1.
		recalculateSkillBonuses(0, 0, 0);
	}

	public override void MakeSpawner(Vector3 pos, Vector3 lookAtPosition)
	{
		Vector3 d = lookAtPosition - pos;
		// Flattened to the ground plane; a cursor straight above the player leaves a zero vector,
		// so the dash has no speed.
		d.y = 0.0f;
		d = d.normalized;

		float distance = Globals.GameVariables.DashDistance + Globals.GameVariables.DashRedCube * Globals.GameVariables.DashRedCubeBonus;

		GameObject player = Globals.PlayerObject;
		// Speed is distance / DashTime: a 10-unit dash gives 10 / 0.2 = 50 units per second.
		player.rigidbody.velocity = d * (distance / DashTime);
		player.GetComponent<PlayerSpecificBehaviours>().DashVelocity = player.rigidbody.velocity;
		player.GetComponent<PlayerSpecificBehaviours>().DashingTime = DashTime;
		player.GetComponent<AllFlags>().IsDashing = true;
		Globals.PlayerDashing = true;

		Globals.DashMarker.SetActive(true);
		// The marker shows where the dash should end.
		Globals.DashMarker.transform.position = pos + d * distance;

		SFX_List.instance.PlayOnce(SFX_List.SFX_Name.Dash_1, pos, 1.0f);
	}

	public override void recalculateSkillBonuses(int red, int blue, int yellow)
	{
		Globals.GameVariables.DashRedCube = red;
		Globals.GameVariables.DashBlueCube = blue;
		Globals.GameVariables.DashYellowCube = yellow;

		// Each yellow cube cuts cooldown by a tenth: yellow = 2 gives 0.8, so 1.5 s becomes 1.2 s.
		skillCooldownModifier = (5.0f - yellow / 2.0f) / 5.0f;
	}
}
