/*
 * Picks a jittered target near the player for EnemyShielder at random intervals, and returns true
 * each time it does.
 */
using UnityEngine;

public class LogicLookAtPlayerAndTargetPosition : AILogic
{
    private float m_RandomTime = 0;
    private float m_Time = 1;
    private float m_OriginalTime = 5f;
    public LogicLookAtPlayerAndTargetPosition()
    {
        m_name = "Look At Player And Target Position";
        m_RandomTime = Random.Range(-0.5f, 0.5f);
        // The first wait is 1 ± 0.5 s; later waits are 5 ± 0.5 s.
        m_Time += m_RandomTime;
    }

    public override AILogic CloneSelf()
    {
        return new LogicLookAtPlayerAndTargetPosition();
    }

    public override bool Evaluate()
    {
        m_Time -= Time.deltaTime;

        if (m_Time < 0)
        {
            // Offsets of up to 0.5 in x and z keep the target near the player rather than exactly
            // on it.
            m_GameObject.GetComponent<EnemyShielder>().TargetPos = Globals.PlayerObject.transform.position 
                                                             + new Vector3(Random.Range(-0.5f, 0.5f), 0, Random.Range(-0.5f, 0.5f));
            m_Time = m_OriginalTime + Random.Range(-0.5f, 0.5f);
            return true;
        }
        return false;
    }
}
