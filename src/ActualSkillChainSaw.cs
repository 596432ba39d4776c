/*
 * Sets up the chainsaw skill. The constructor fills a per-combo cooldown list, sets the combo
 * limit and offline timing, resets the cube bonuses and creates the hitbox prefab once. After
 * that, MakeSpawner passes each use to that same hitbox's ChainsawScript instead of spawning
 * anything new. recalculateSkillBonuses writes the cube counts into the shared
 * Globals.GameVariables, where ChainsawScript and ChainsawAnimation read them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActualSkillChainSaw : SkillBase 
{
	public static int counter = 0;
	static bool toShootNextTiming = false;
	GameObject cs;




	public ActualSkillChainSaw()
	{
		//these variables are auto assigned!, but we have to call this class first, then we can change this to nex skilL!
		name = "Chainsaw";
		SpawnerName = "ChainSawhitbox";
		mySkillID = SkillID.CHAINSAW;
		skillCooldownTiming = new List<float>();


		//These are yellow cube bonus
		skillCooldownTiming.Add (0.1f);
		skillCooldownTiming.Add (0.1f);

		skillCooldownTiming.Add (0.05f);
		skillCooldownTiming.Add (0.05f);
		skillCooldownTiming.Add (0.025f);
		skillCooldownTiming.Add (0.025f);
		skillCooldownTiming.Add (0.025f);
		skillCooldownTiming.Add (0.025f);
		skillCooldownTiming.Add (0.025f);
		skillCooldownTiming.Add (0.025f);
		skillCooldownTiming.Add (0.025f);
		

		// The limit is the last valid index of the list: 11 entries give 10.
		limitSkillComboCounter = skillCooldownTiming.Count - 1;
		
		offlineTiming = 0.5f;
		offlineTimingCooldown = 0.0f;
		
		// Zeroes the global chainsaw cube counts before the hitbox exists, so its first use sees
		// no bonuses.
		recalculateSkillBonuses(0, 0, 0);

		// The hitbox is created once per skill instance, at Vector3.forward; ChainsawScript then
		// moves it onto the player every frame.
		cs = Object.Instantiate(Resources.Load (SpawnerName), Vector3.forward, Quaternion.identity) as GameObject;
	}

	public override void MakeSpawner(Vector3 pos, Vector3 lookAtPosition)
	{
		cs.GetComponent<ChainsawScript>().UseSkill();
		
	}
	public override void recalculateSkillBonuses(int red, int blue, int yellow)
	{
		Globals.GameVariables.ChainSawRedCube = red;
		Globals.GameVariables.ChainSawBlueCube = blue;
		Globals.GameVariables.ChainSawYellowCube = yellow;
		
		// yellow / 2.0f is float division: 0 yellow gives 1.0, 1 gives 0.9, 4 gives (5 - 2) / 5 =
		// 0.6.
		skillCooldownModifier = (5.0f - yellow / 2.0f) / 5.0f;
	}
}
