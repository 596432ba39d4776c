using UnityEngine;
using System.Collections.Generic;

public class ActualSkillDDOS : SkillBase 
{
	static int counter = 0;
	static bool toShootNextTiming = false;
	
	public ActualSkillDDOS()
	{
		//these variables are auto assigned!, but we have to call this class first, then we can change this to nex skilL!
		name = "DDOS";
		SpawnerName = "nil"; // we dont need this
		mySkillID = SkillID.DDOS;
		skillCooldownTiming = new List<float>();
		
		
		//These are yellow cube bonus
		skillCooldownTiming.Add (0.25f);
		skillCooldownTiming.Add (0.10f);
		skillCooldownTiming.Add (0.10f);
		skillCooldownTiming.Add (0.10f);
		skillCooldownTiming.Add (0.10f);
		skillCooldownTiming.Add (0.10f);
		skillCooldownTiming.Add (0.10f);
		skillCooldownTiming.Add (0.10f);
		skillCooldownTiming.Add (0.10f);
		skillCooldownTiming.Add (0.10f);
		skillCooldownTiming.Add (0.10f);
		
		limitSkillComboCounter = skillCooldownTiming.Count - 1;
		
		offlineTiming = 0.75f;
		offlineTimingCooldown = 0.0f;
	}
	
	public override void MakeSpawner(Vector3 pos, Vector3 lookAtPosition)
	{  
		
		
		// when freze, it needs time to sleep!
		// so we make it sleep for a little amount of time
		// the SleepTillTime is set to 0.5f on clicking!
		DDOSScript.SleepTillTime = 0.5f;
		// While the blast is resolving, clicks do not move or grow the zone and instead take back
		// one combo step, but never below 1.
		if (DDOSScript.Locked == false)
		{
			if (DDOSScript.ChangePos == true)
			{
				// The zone is placed at the aim point on the ground plane only while ChangePos is
				// set, so later clicks in the same charge keep it in place.
				lookAtPosition.y = 0.0f;
				DDOSScript.instance.transform.position = lookAtPosition;
				DDOSScript.ChangePos = false;
			}
			
			DDOSScript.TurnOn = true;
			
			
			// Each combo step widens the zone by 1 on x and z: counter 3 gives 8 by 8.
			DDOSScript.instance.transform.localScale = new Vector3(5.0f, 0.1f, 5.0f) + new Vector3(1.0f, 0.0f, 1.0f) * (float)skillCounter;

		} else {

			if (skillCounter > 1)
			{
				skillCounter -= 1;
			}
		}
	}
	public override void recalculateSkillBonuses(int red, int blue, int yellow)
	{
		Globals.GameVariables.DDOSRedCube = red;
		Globals.GameVariables.DDOSBlueCube = blue;
		Globals.GameVariables.DDOSYellowCube = yellow;
		
		// Same yellow cube rule as the other skills: each cube cuts the cooldown by a tenth.
		skillCooldownModifier = (5.0f - yellow / 2.0f) / 5.0f;
	}
}
