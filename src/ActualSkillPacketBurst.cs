/*
 * Sets up the packet burst skill. On each use, MakeSpawner instantiates a spawner prefab at the
 * given position, which launches a pooled bullet toward the target and then destroys itself. The
 * same call plays the shoot animation, a sound and a pulse, and opens the PacketBurstAniScript
 * ring. Cooldowns shrink from 0.35 to 0.1 as the combo rises.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActualSkillPacketBurst : SkillBase 
{
	public ActualSkillPacketBurst()
	{
		name = "Packet Burst";
		SpawnerName = "PacketBurstSpawner";
		mySkillID = SkillID.PACKETBURST;
		skillCooldownTiming = new List<float>();

		skillCooldownTiming.Add(0.35f);
		skillCooldownTiming.Add(0.35f);
		
		skillCooldownTiming.Add(0.35f);
		skillCooldownTiming.Add(0.35f);
		skillCooldownTiming.Add(0.3f);		
		
		skillCooldownTiming.Add(0.25f);
		
		skillCooldownTiming.Add(0.2f);
		
		skillCooldownTiming.Add(0.15f);
		
		skillCooldownTiming.Add(0.1f);
		skillCooldownTiming.Add(0.1f);
		skillCooldownTiming.Add(0.1f);


		// 11 entries give a combo limit of 10.
		limitSkillComboCounter = skillCooldownTiming.Count - 1;

		offlineTiming = 0.5f;
		offlineTimingCooldown = 0.0f;

		recalculateSkillBonuses(0, 0, 0);
	}

	public override void MakeSpawner(Vector3 pos, Vector3 lookAtPosition)
	{
		fireBullet(pos, lookAtPosition);
		PacketBurstAniScript.instance.ActivateInner();
	}


	//Create bullet whatever
	void fireBullet(Vector3 pos, Vector3 lookAtPosition)
	{
		// The prefab is found by SpawnerName and must carry PacketBurstSpawnerScript, which is
		// called right below.
		GameObject go = Object.Instantiate(Resources.Load(SpawnerName), pos, Quaternion.identity) as GameObject;
		


		// instsian bullet spawner!
		// this bullet spawner spawns a bullet when its destroyed!
		// it takes a velocity and a direction
		go.GetComponent<PacketBurstSpawnerScript>().SpawnSkill (pos, lookAtPosition);

		
		
		//remember to turn of all unneeded aniamtion changes!
		Animator ani = Globals.PlayerObject.transform.GetComponentInChildren<Animator>();
		
		DebugUtils.Assert(ani);
		// Blends into the shoot state over 0.2 seconds.
		ani.CrossFade ("ShootState", 0.2f); 
		
		
		// get direction
		Vector3 d = Globals.PlayerObject.transform.position - lookAtPosition;
		// d points from the target to the player, flattened onto the ground plane and normalized.
		d.y = 0.0f;
		d = d.normalized;
		
		// play sound	
		SFX_List.instance.PlayOnce(SFX_List.SFX_Name.PlayerPacketBurstActivate, Globals.PlayerObject.transform.position - d, 0.05f);

		// indicate attack!
		PacketBurstAniScript.instance.pulsate();
	}
	public override void recalculateSkillBonuses(int red, int blue, int yellow)
	{
		Globals.GameVariables.PacketBurstRedCube = red;
		Globals.GameVariables.PacketBurstBlueCube = blue;
		Globals.GameVariables.PacketBurstYellowCube = yellow;
		// Unlike the chainsaw, this skill also keeps the yellow count in its own yellowCubeCount.
		yellowCubeCount = yellow;
		
		// Same cooldown formula: 0 yellow gives 1.0, 2 yellow give 0.8.
		skillCooldownModifier = (5.0f - yellow / 2.0f) / 5.0f;
	}
}
