/*
 * Each DoThis call counts down the owner's EnemyBoomer timer. Once it drops below zero, the action
 * explodes, plays the sound and particles, and resets the timer to one second. Then it either
 * stops the owner within seven units of the player, or turns it toward the player and moves it
 * horizontally at speed 5.
 */
using UnityEngine;

public class ActionExplodeTicker : AIAction
{
    float originaltimer = 1.0f;
	public ActionExplodeTicker() { m_name = "Do Nothing"; }

	public override AIAction CloneSelf() { return new ActionExplodeTicker(); }

	public override void DoThis()
	{
        
        m_GameObject.GetComponent<EnemyBoomer>().myTimer -= Time.deltaTime;

        if (m_GameObject.GetComponent<EnemyBoomer>().myTimer < 0)
        {
            m_GameObject.GetComponent<EnemyBoomer>().Explode();
            SFX_List.instance.PlayOnce(SFX_List.SFX_Name.BoomerExplode, m_GameObject.transform.position, 1.0f);
            GameObject.Instantiate(Resources.Load("Particles/BoomerExplosionParticle"), m_GameObject.transform.position, Quaternion.identity);
            m_GameObject.GetComponent<EnemyBoomer>().myTimer = originaltimer;
        }

        Vector3 vec_dist = Globals.PlayerObject.transform.position - m_GameObject.transform.position;
       // 49 is seven squared, so comparing squared magnitude avoids a square root.
       if (vec_dist.sqrMagnitude < 49.0f)
       {
           m_GameObject.rigidbody.velocity = Vector3.zero;

           return;
       }
       Quaternion oldRotation = m_GameObject.transform.rotation;

       // Zeroing y keeps the velocity horizontal, while the rotation below still uses the
       // unflattened direction.
       vec_dist.y = 0;
       vec_dist = vec_dist.normalized;

       Quaternion newRotation = Quaternion.LookRotation(Globals.PlayerObject.transform.position - m_GameObject.transform.position);
       m_GameObject.transform.rotation = Quaternion.Slerp(oldRotation, newRotation, 10.0f * Time.deltaTime);

       m_GameObject.rigidbody.velocity = vec_dist * 5.0f;
	}
}
