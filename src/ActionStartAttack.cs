/*
 * Hands control to the attack state machine by calling EnemyAttackState.StartAttacking on the
 * component given at construction.
 */
using UnityEngine;

public class ActionStartAttack : AIAction 
{
     private EnemyAttackState E_Atk_State;

    public ActionStartAttack(EnemyAttackState myState) 
    {
        E_Atk_State = myState;
        m_name = "ActionChargeAttack";
    }

    public override AIAction CloneSelf()
    {
        // The clone shares the same EnemyAttackState reference, so both instances drive one
        // component.
        return new ActionStartAttack(E_Atk_State);
    }

    public override void DoThis()
    {
        E_Atk_State.StartAttacking();
    }
}
