/*
 * Counts down and returns true once every 3.5 s of evaluation, opening the spawn animation shortly
 * before.
 */
using UnityEngine;

public class LogicCheckSummonTime : AILogic
{
    private float m_Time = 3.5f;
    private float originalTime = 3.5f;
    public LogicCheckSummonTime()
    {
        m_name = "LogicCheckSummonTime";
    }

    public override AILogic CloneSelf()
    {
        return new LogicCheckSummonTime();
    }

	public override bool Evaluate()
	{
		m_Time -= Time.deltaTime;
        // With between 1 and 0.5 s left, OpenToSpawn is set. At zero the timer refills, the flag
        // clears and the result is true.
        if (m_Time < 1 && m_Time > 0.5f)
        {
            m_GameObject.GetComponentInChildren<Animator>().SetBool("OpenToSpawn", true);
        }
		else if (m_Time <= 0)
		{
			m_Time = originalTime;
            m_GameObject.GetComponentInChildren<Animator>().SetBool("OpenToSpawn", false);
			return true;
		}
		return false;
	}
}
