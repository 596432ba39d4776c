using System.Collections.Generic;

/// <summary>
/// The behaviours of one enemy, in priority order: each evaluation runs the action of the first
/// behaviour whose logic returns true. Logics that steer as a side effect return false, so
/// evaluation goes on past them.
/// </summary>
public class AIUnit
{
	private List<AIBehaviour> Behaviours = new List<AIBehaviour>();

	public void AttachBehaviour(AIBehaviour behaviour)
	{
		Behaviours.Add(behaviour);
	}

	public void Evaluate()
	{
		foreach (AIBehaviour behaviour in Behaviours)
		{
			if (behaviour.Logic.Evaluate())
			{
				behaviour.Decision.DoThis();
				return;
			}
		}
	}
}
