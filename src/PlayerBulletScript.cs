/*
 * Handles a player bullet entering a trigger that has AllFlags. If the target destroys player
 * bullets, the bullet goes back to the pool and a hit particle appears two units back along its
 * path, plus a hit sound; objects named ShieldCubeBlocker get the weak particle. If the target can
 * be damaged, it takes packet burst damage plus the red cube bonus and is sent a KnockBack
 * message. The two checks are separate, so both can apply to one target.
 */
using UnityEngine;

public class PlayerBulletScript : MonoBehaviour 
{
	public float PowerOfKnockback = 3200.0f;

	void Start ()
	{

	}
	
	void Update () 
	{}

	void OnTriggerEnter(Collider col)
	{
		AllFlags allFlags = col.GetComponent<AllFlags>();
		
		if (allFlags)
		{
			if (allFlags.DestroyPlayerBulletsThatHitMe)
			{
				ObjectPool.instance.PoolObject(gameObject);
				
				if (allFlags.name != "ShieldCubeBlocker")
				{
					GameObject ps = Instantiate(Resources.Load("Particles/StandardPlayerBulletHit"),
						gameObject.transform.position,
						Quaternion.LookRotation(gameObject.GetComponent<Rigidbody>().velocity)) as GameObject;
					
					// Moves the particle two units back along the bullet's travel direction.
					ps.transform.position -= gameObject.GetComponent<Rigidbody>().velocity.normalized * 2.0f;
					ps.transform.parent = Globals.ParticleSystemsHolderObject.transform;
				} else {
					GameObject ps = Instantiate(Resources.Load("Particles/WeakPlayerBulletHit"),
						gameObject.transform.position,
						Quaternion.LookRotation(gameObject.GetComponent<Rigidbody>().velocity)) as GameObject;
					
					ps.transform.position -= gameObject.GetComponent<Rigidbody>().velocity.normalized * 2.0f;
					ps.transform.parent = Globals.ParticleSystemsHolderObject.transform;
				}
				
				// play sound
				SFX_List.instance.PlayOnce(SFX_List.SFX_Name.PlayerPacketBurstHit, 
				                           transform.position,
				                           1.0f);
			}
			if (allFlags.PlayerCanDamage)
			{
				
				CharacterStatus targetStatus = col.transform.GetComponent<CharacterStatus>();
				DebugUtils.Assert(targetStatus);
				
				// This damage comes from GameVariables, not from the DamageDetails set by the
				// spawner.
				targetStatus.TakeDamage(Globals.GameVariables.PacketBurstSkillDamage + (Globals.GameVariables.PacketBurstRedCube) * Globals.GameVariables.PacketBurstRedCubeBonus); 
				
				
				Vector3 dir = col.transform.position - this.transform.position;
				dir.y = 0.0f;
				dir = dir.normalized * PowerOfKnockback;
				
				// The knockback is sent as a message, so the target's own KnockBack handler
				// applies it.
				col.SendMessage("KnockBack", dir);
				
			}
		}
	}
}
