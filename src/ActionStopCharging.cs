/*
 * Clears the EnemyCharger charging flag that ActionStartCharge sets and LogicCharging reads.
 */
using UnityEngine;

public class ActionStopCharging : AIAction 
{
    public ActionStopCharging()
    {
        m_name = "ActionStopCharging";
    }

    public override AIAction CloneSelf()
    {
        return new ActionStopCharging();
    }

    public override void DoThis()
    {
        m_GameObject.GetComponent<EnemyCharger>().charging = false;
    }
}
