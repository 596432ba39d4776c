/*
 * Each DoThis calls StartPreparing on the EnemyAttackState given at construction, and clones share
 * that same state object.
 */
using UnityEngine;

public class ActionPrepareAttack : AIAction
{
	EnemyAttackState E_Atk_State;//This is just a reference
	public ActionPrepareAttack(EnemyAttackState myState) 
	{ 
		m_name = "ActionPrepareAttack"; 
		E_Atk_State = myState;
		DebugUtils.Assert(E_Atk_State != null, "Cannot find EnemyAttackState");
	}

	public override AIAction CloneSelf() { return new ActionPrepareAttack(E_Atk_State); }

	public override void DoThis()
	{
	  E_Atk_State.StartPreparing();
	}
}
