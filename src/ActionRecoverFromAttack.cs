/*
 * Each DoThis calls StartRecovering on the EnemyAttackState given at construction, which clones
 * share.
 */
using UnityEngine;

public class ActionRecoverFromAttack : AIAction
{
	EnemyAttackState E_Atk_State;//This is just a reference
	public ActionRecoverFromAttack(EnemyAttackState eState) { m_name = "ActionRecoverFromAttack"; E_Atk_State = eState; }

	public override AIAction CloneSelf() { return new ActionRecoverFromAttack(E_Atk_State); }

	public override void DoThis()
	{
		E_Atk_State.StartRecovering();
	}
}
