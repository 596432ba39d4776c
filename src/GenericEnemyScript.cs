/*
 * Holds shared enemy death helpers: a kill-count increment in QuestSystem, a death-effect spawner
 * and a death sound. enemyType decides whether the death also blasts nearby rigidbodies.
 */
using UnityEngine;

public class GenericEnemyScript : MonoBehaviour 
{
	public ENEMYTYPE enemyType;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	public void AddKillCount()
	{
		QuestSystem.KillCount++;
	}
	
	public void SpawnDeathScript( GameObject StandardDeathPrefab, float bigsize)
	{
			if(StandardDeathPrefab)
			{
				// The effect spawns 0.2 units above the enemy, takes its rotation, goes under the
				// particle holder and is scaled evenly by bigsize; a null prefab skips all of
				// this, including the blast.
				GameObject go = Instantiate( StandardDeathPrefab, gameObject.transform.position + new Vector3(0,0.2f,0), Quaternion.identity) as GameObject;
				go.transform.rotation = transform.rotation;
				go.transform.parent = Globals.ParticleSystemsHolderObject.transform;
				go.transform.localScale = new Vector3(bigsize,bigsize,bigsize);
				
				if(enemyType == ENEMYTYPE.SHOOTER)
				{
					Vector3 explosionPos = transform.position;
			        float radius = 7.0F;
			        float power = 50.0F;
			         
			         // Shooters push every rigidbody within 7 units with force 50, and the 3.0
			         // upward modifier lifts the point the push comes from.
			         Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
			         foreach (Collider hit in colliders) 
			         {
			             if (hit && hit.rigidbody)
			                 hit.rigidbody.AddExplosionForce(power, explosionPos, radius, 3.0F);
			        }
				}
				
			}
	}
	
	public void PlayDeathMusic()
	{
		if(name != "CrystalPrefab")
			SFX_List.instance.PlayOnce(SFX_List.SFX_Name.MonsterDeath_2, gameObject.transform.position, 1.0f );	
	}
}
