using UnityEngine;
using System.Collections.Generic;

public abstract class SkillBase
{
	public string name;
	public string type;
	public string damage;
	public string blah;

	public enum SkillID
	{
		PACKETBURST,
		CHAINSAW,
		BLINK,
		HEAL,
		DDOS,
		BLOCK
	}
	public float timeSinceLastFire = 20.0f; // depends of skill name (ex. packetburst) need to set when class is instantiated
	
	/// <summary>
	/// Cooldown scale from yellow cubes: 1.0 means no reduction.
	/// </summary>
	public float skillCooldown; // is now modifier
	public float skillCooldownModifier = 1.0f; // depends on yellow cube in skillname
	
	public int redCubeCount; // max 5, stacking
	public int blueCubeCount; // max 5 , stacking
	public int yellowCubeCount; // max 5, tier 
	
	public List<float> skillCooldownTiming;
	
	/// <summary>
	/// Highest index into skillCooldownTiming the combo counter may reach.
	/// </summary>
	public int limitSkillComboCounter;
	
	public int skillCounter = 0;
	
	/// <summary>
	/// Seconds without use before the combo counter resets to zero.
	/// </summary>
	public float offlineTiming = 1.0f; // variable amount of time to go before skill counter turns into 0, tho depends on skillname
	public float offlineTimingCooldown = 1.0f; // can't attack for at least this amount of time, when counter is 3, and waits for 0.8 seconds
	

	public Skeleton skeleton;
	public string SpawnerName;
	
	public SkillID mySkillID;
	
	
	public virtual void MakeSpawner(Vector3 pos, Vector3 lookAtPostion){}
	
	public virtual void recalculateSkillBonuses(int red, int blue, int yellow){}
}
