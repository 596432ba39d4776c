/*
 * Marks the enemy as charging and launches it horizontally at the player.
 */
using UnityEngine;

public class ActionStartCharge : AIAction 
{
    public ActionStartCharge()
    {
        m_name = "Charge";
    }

    public override AIAction CloneSelf()
    {
        return new ActionStartCharge();
    }

    public override void DoThis()
    {
        m_GameObject.GetComponent<EnemyCharger>().charging = true;
        Vector3 dir = Globals.PlayerObject.transform.position - m_GameObject.transform.position;
        // Zeroing y before normalizing keeps the charge flat. The result replaces the whole
        // velocity, so vertical speed becomes 0 and horizontal speed becomes 100.
        dir.y = 0;
        dir = dir.normalized;
        m_GameObject.rigidbody.velocity = dir * 100;
    }
}
