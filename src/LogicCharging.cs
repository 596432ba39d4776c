/*
 * Reports the EnemyCharger charging flag, which ActionStartCharge sets and ActionStopCharging
 * clears.
 */
using UnityEngine;

public class LogicCharging : AILogic
{
	public LogicCharging()
	{
		m_name = "True";
	}

	public override AILogic CloneSelf()
	{
		return new LogicCharging();
	}

	public override bool Evaluate()
	{
		if (m_GameObject.GetComponent<EnemyCharger>().charging) 
		{
			return true;
		}
		return false;
	}
}
