/*
 * Plays one-shot sound effects at a world position, taking the clip from ListOfSFX by its SFX_Name
 * value, so the list must follow the enum's order with one clip per name. The volume passed in
 * goes through the shared VolumeControl before playing.
 */
using System.Collections.Generic;
using UnityEngine;

public class SFX_List : MonoBehaviour {

	public List<AudioClip> ListOfSFX = new List<AudioClip>();
	
	/// <summary>
	/// The values count up by one from 0, matching list indexes.
	/// </summary>
	public enum SFX_Name
	{
		ChainsawHit_1 = 0,
		ChainsawHit_2,
		ChainsawPlay,
		Dash_1,
		Dash_2,
		HealActivate_1,
		HealActivate_2,
		PlayerPacketBurstActivate,
		PlayerPacketBurstHit,
		PlayerDeath,
		DoorUnlock,
		PowerCrystalBreak,
		Spawn,
		ChargerAttack,
		ChargerReady,
		DDOSChargeUp_1,
		DDOSChargeUp_2,
		DDOSHit,
		MonsterDeath_1,
		MonsterDeath_2,
		MonsterDeath_3,
		EnemyPacketBurstActivate,
		EnemyPacketBurstHit,
		ChangeRoom,
		KillSwitch,
		PickUp,
		Combined,
		MouseDown,
		MouseHover,
		OpenInventory,
		CloseInventory,
		BoomerCharge,
		BoomerExplode,
		SwordSpinning,
		SpawnerSpawn,
		Teleport,
		HackingFailed,
		HackingSuccess
	};

	public static SFX_List instance = null;
	
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void PlayOnce(SFX_Name sfx, Vector3 pos, float volume) {
		AudioSource.PlayClipAtPoint(ListOfSFX[(int)sfx], pos, VolumeControl.GetInstance().GetSFXVolume(volume));
	}
}
