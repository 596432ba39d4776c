/*
 * Each frame turns the player's status particle effects on or off to match the player's state.
 * Poison follows the CharacterStatus degeneration check, slow follows the speed modifier that
 * AOE_Slow sets, and double damage follows the AOE damage modifier. The StatusIndex values pick
 * the particle systems, so StatusParticles needs at least six entries in that order.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerStatusEffectParticles : MonoBehaviour {

	private enum StatusIndex {
		Poison		= 0,
		SlowTarget1	= 1,
		SlowTarget2	= 2,
		SlowFloor1	= 3,
		SlowFloor2	= 4,
		DoubleDmg	= 5,
	}
	
	private CharacterStatus C_Stats = null;	// Cache
	
	public List<ParticleSystem> StatusParticles = new List<ParticleSystem>();
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		CheckForPoison();
		CheckForSlow();
		CheckForDD();
	}
	
	/// <summary>
	/// Looks up the player's CharacterStatus on first use and caches it; the lookup runs again on
	/// each call while the cache is still null.
	/// </summary>
	private CharacterStatus GetCStats() {
		if (C_Stats == null ) {
			C_Stats = Globals.PlayerObject.GetComponent<CharacterStatus>();
			DebugUtils.Assert(C_Stats != null, "Cannot find Player's CharacterStatus");
		}
		return C_Stats;
	}
	
	// upon detection of matching state start/stop corresponding particle systems
	
	private void CheckForPoison() {
		int particleIndex = (int)StatusIndex.Poison;
		
		// Poison starts and stops its system, while slow and double damage only switch emission on
		// or off.
		if (GetCStats().IsDegen()) {
			if (!StatusParticles[particleIndex].isPlaying){
				StatusParticles[particleIndex].Play();
			}
		}
		else {
			if (StatusParticles[particleIndex].isPlaying){
				StatusParticles[particleIndex].Stop();
			}
		}
	}
	
	private void CheckForSlow() {
		int particleIndex1 = (int)StatusIndex.SlowTarget1;
		int particleIndex2 = (int)StatusIndex.SlowTarget2;
		int particleIndex3 = (int)StatusIndex.SlowFloor1;
		int particleIndex4 = (int)StatusIndex.SlowFloor2;
		
		// A value below 0.9 means a slow is active: AOE_Slow sets 0.5 while the slow lasts and 1.0
		// otherwise.
		if (WASDController.SpeedModifierForSlow < 0.9f) {
			StatusParticles[particleIndex1].enableEmission = true;
			StatusParticles[particleIndex2].enableEmission = true;
			StatusParticles[particleIndex3].enableEmission = true;
			StatusParticles[particleIndex4].enableEmission = true;
		}
		else {
			
			// Clear removes particles already emitted, so the slow effect vanishes at once instead
			// of fading out.
			StatusParticles[particleIndex1].Clear();
			StatusParticles[particleIndex2].Clear();
			StatusParticles[particleIndex3].Clear();
			StatusParticles[particleIndex4].Clear();
			
			StatusParticles[particleIndex1].enableEmission = false;
			StatusParticles[particleIndex2].enableEmission = false;
			StatusParticles[particleIndex3].enableEmission = false;
			StatusParticles[particleIndex4].enableEmission = false;
		}
	}
	
	private void CheckForDD() {
		int particleIndex = (int)StatusIndex.DoubleDmg;
		// A modifier above 1.1 counts as double damage being active.
		if (GetCStats().AOE_DD_Modifier > 1.1f) {
			StatusParticles[particleIndex].enableEmission = true;
		}
		else {
			StatusParticles[particleIndex].enableEmission = false;
		}
	}
}
