/*
 * Reactivates the stored shield object if it has been deactivated, and always returns false, so it
 * never triggers a transition.
 */
using UnityEngine;

public class LogicCheckForShieldActive : AILogic
{
    public LogicCheckForShieldActive()
    {
        m_name = "LogicCheckForShieldActive";
    }

    public override AILogic CloneSelf()
    {
        return new LogicCheckForShieldActive();
    }

	public override bool Evaluate()
	{
		// Needs shieldPrefab set by ActionSummonShield first; a null reference here throws.
		if (!m_GameObject.GetComponent<EnemyShielder>().shieldPrefab.activeSelf)
        {
            m_GameObject.GetComponent<EnemyShielder>().shieldPrefab.SetActive(true);
        }
        return false;
	}
}
