using UnityEngine;
using System.Collections.Generic;

public class ActualSkillHeal : SkillBase 
{
	static int counter = 0;
	static bool toShootNextTiming = false;
	
	public ActualSkillHeal()
	{
		//these variables are auto assigned!, but we have to call this class first, then we can change this to nex skilL!
		name = "Heal";
		SpawnerName = "Healz";
		mySkillID = SkillID.HEAL;
		skillCooldownTiming = new List<float>();
		
		
		//These are yellow cube bonus
		skillCooldownTiming.Add (10f);
		skillCooldownTiming.Add (10f);
		skillCooldownTiming.Add (15.0f);
		skillCooldownTiming.Add (20.0f);
		
		limitSkillComboCounter = skillCooldownTiming.Count - 1;
		
		offlineTiming = 20.0f;
		offlineTimingCooldown = 0.0f;
	}
	
	public override void MakeSpawner(Vector3 pos, Vector3 lookAtPosition)
	{
		HealingEffectScript.instance.MakeActive();
	}
	public override void recalculateSkillBonuses(int red, int blue, int yellow)
	{
		Globals.GameVariables.HealRedCube = red;
		Globals.GameVariables.HealBlueCube = blue;
		Globals.GameVariables.HealYellowCube = yellow;
		
		skillCooldownModifier = (5.0f - yellow / 2.0f) / 5.0f;
	}
}
