/*
 * Every 3 s of evaluation, copies the player's current position into EnemyCharger.TargetPos and
 * returns true. Other calls return false.
 */
using UnityEngine;

public class LogicLookAtPlayerAndTargetPositionCharger : AILogic
{
    private float m_Time = 3;
    private float originalTime = 3;
    public LogicLookAtPlayerAndTargetPositionCharger()
    {
        m_name = "Look At Player And Target Position Charger";
    }

    public override AILogic CloneSelf()
    {
        return new LogicLookAtPlayerAndTargetPositionCharger();
    }

    public override bool Evaluate()
    {
        m_Time -= Time.deltaTime;

        if (m_Time < 0)
        {
            // The position is a snapshot, so the target does not follow the player until the next
            // refresh.
            m_GameObject.GetComponent<EnemyCharger>().TargetPos = Globals.PlayerObject.transform.position; 
            m_Time = originalTime;
            return true;
        }
        return false;
    }
}
