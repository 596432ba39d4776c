/*
 * Resolves hits for an enemy projectile that does not turn with its velocity. It handles pooling
 * and the hit particle as flagged, applies the defence-scaled damage with no bonus multiplier, and
 * pushes the player.
 */
using UnityEngine;

public class EnemyPuzzleBulletScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{

	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.GetComponent <AllFlags>() != null)
		{
			if (col.GetComponent <AllFlags>().DestroyEnemyBulletsThatHitMe == true)
			{
				ObjectPool.instance.PoolObject(this.gameObject);
				// Spawn Particle System
				GameObject particle = Instantiate(Resources.Load("Particles/StandardEnemyBulletHit"), this.gameObject.transform.position, Quaternion.LookRotation(this.gameObject.rigidbody.velocity)) as GameObject;
				particle.transform.position -= this.gameObject.rigidbody.velocity.normalized * 2;
				particle.transform.parent = Globals.ParticleSystemsHolderObject.transform;
			}
			
			// Take Damage
			if (col.GetComponent<AllFlags>().EnemyCanDamage)
			{
				CharacterStatus charStat = col.transform.GetComponent<CharacterStatus>();
				DebugUtils.Assert(charStat);
				
				// With damage 8 and no defence this gives 0.7*8 + 2.4 = 8; with defence 2 it gives
				// 5.76.
				float dmg = Mathf.Max(Globals.GameVariables.EnemyTowerShooterDamage - Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense, 0.0f) / 
					(Globals.GameVariables.EnemyTowerShooterDamage + Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense) *
						Globals.GameVariables.EnemyPercent1 * Globals.GameVariables.EnemyTowerShooterDamage + 
						Globals.GameVariables.EnemyTowerShooterDamage * Globals.GameVariables.EnemyPercent2;
				
				charStat.TakeDamage(dmg);
			}
			if(col.name == "Player")
			{
				// This pushes any collider named Player, even when EnemyCanDamage is off. The
				// force scales with raw velocity, so a bullet at speed 10 applies 2500.
				col.rigidbody.AddForce(this.gameObject.rigidbody.velocity * 250);
			}
		}
	}
}
