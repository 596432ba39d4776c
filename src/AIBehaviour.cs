using UnityEngine;

/// <summary>
/// One condition (AILogic) and the action (AIAction) it triggers, both bound to the enemy's
/// GameObject.
/// </summary>
public class AIBehaviour
{
	public AILogic Logic { get; private set; }
	public AIAction Decision { get; private set; }

	public void AttachLogic(AILogic logic)
	{
		Logic = logic;
	}

	public void AttachDecision(AIAction action)
	{
		Decision = action;
	}

	/// <summary>
	/// Sets m_GameObject on the logic and the action, which both need it before Evaluate.
	/// </summary>
	public void AttachGameObject(GameObject go)
	{
		Logic.m_GameObject = go;
		Decision.m_GameObject = go;
	}
}
