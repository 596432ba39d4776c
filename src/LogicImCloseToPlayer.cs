/*
 * True when m_GameObject is within the given distance of the player. The distance is stored
 * squared, so 4 becomes 16, and CloneSelf passes back 4.
 */
using UnityEngine;

public class LogicImCloseToPlayer : AILogic
{
	private float SqrDistance = 1;
	public LogicImCloseToPlayer(float distance)
	{
		SqrDistance = distance * distance;
        m_name = "LogicImCloseToTarget";
	}

	public override AILogic CloneSelf()
	{
		return new LogicImCloseToPlayer(Mathf.Sqrt(SqrDistance));
	}

	public override bool Evaluate()
	{
		return Vector3.SqrMagnitude(m_GameObject.transform.position - Globals.PlayerObject.transform.position) <= SqrDistance;
	}
}
