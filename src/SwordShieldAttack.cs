/*
 * A trigger on a sword shield that reports contact with the Player object to its owning
 * EnemySwordShielder. ShieldHitPlayer applies the damage, and a hit particle is spawned under the
 * global particle holder only when it reports a hit.
 */
using UnityEngine;

public class SwordShieldAttack : MonoBehaviour 
{
    public EnemySwordShielder MyOwnerAI;

    void Start()
    {
	
	}
	
    // Update is called once per frame
	void Update () 
	{
	}
	public void OnTriggerEnter(Collider col)
	{
		// The name check short-circuits, so ShieldHitPlayer, which deals the damage, runs only for
		// the player.
		if(col.gameObject.name == "Player" && MyOwnerAI.ShieldHitPlayer() )
        {
	        GameObject pHit = (GameObject)Instantiate (Resources.Load("Particles/StandardEnemyBulletHit"), transform.position, transform.rotation);
            pHit.transform.parent = Globals.ParticleSystemsHolderObject.transform;
        }
	}
}
