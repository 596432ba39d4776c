/*
 * Turns an enemy projectile to face along its velocity and resolves its hits. On touching anything
 * with AllFlags, it may return itself to the pool and spawn a hit particle. If enemies can damage
 * that object, it also deals damage reduced by the player's defence and pushes the player.
 */
using UnityEngine;

public class EnemyBulletScript : MonoBehaviour
{
    public bool ExtraDmg = false;

    // Use this for initialization
    void Start()
    {
    
    }
    
    // Update is called once per frame
    void Update()
    {
        this.transform.rotation = Quaternion.LookRotation(this.rigidbody.velocity);
    }
    
    void OnTriggerEnter (Collider col)
    {
        if (col.GetComponent <AllFlags>() != null)
        {
            // Trigger Something else to happen
            if (col.GetComponent <AllFlags>().DestroyEnemyBulletsThatHitMe == true)
            {
                ObjectPool.instance.PoolObject(this.gameObject);
                // Spawn Particle System
                GameObject particle = Instantiate(Resources.Load ("Particles/StandardEnemyBulletHit"), this.gameObject.transform.position, Quaternion.LookRotation(this.gameObject.rigidbody.velocity)) as GameObject;
                // Moves the particle 2 units back against the bullet's direction of travel.
                particle.transform.position -= this.gameObject.rigidbody.velocity.normalized * 2;
                particle.transform.parent = Globals.ParticleSystemsHolderObject.transform;
            }
            
			// Take Damage
			if (col.GetComponent<AllFlags>().EnemyCanDamage)
			{
				CharacterStatus charStat = col.transform.GetComponent<CharacterStatus>();
				DebugUtils.Assert(charStat);

				// With damage 8, defence 2 and percents 0.7 and 0.3: 6/10*0.7*8 + 2.4 = 5.76. A
				// defence of 8 or more leaves only the flat 2.4. Defence is read from the player
				// object, whichever collider was hit.
				float dmg = Mathf.Max(Globals.GameVariables.EnemyTowerShooterDamage - Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense, 0.0f) / 
							(Globals.GameVariables.EnemyTowerShooterDamage + Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense) *
							Globals.GameVariables.EnemyPercent1 * Globals.GameVariables.EnemyTowerShooterDamage + 
							Globals.GameVariables.EnemyTowerShooterDamage * Globals.GameVariables.EnemyPercent2;

				if (this.ExtraDmg == true)
					dmg *= 2.5f;

				charStat.TakeDamage(dmg);
				// VelocityChange adds 15 units of speed along the bullet's path, whatever the
				// player's mass.
				Globals.PlayerObject.rigidbody.AddForce(this.gameObject.rigidbody.velocity.normalized * 15, ForceMode.VelocityChange);
			}
        }
    }
}
