/*
 * True only while the shared EnemyAttackState is Attacking. StartAttacking sets that phase, and
 * ChargeAttack replaces it with AttackDone once its charge has stopped.
 */
using UnityEngine;

public class LogicAttackNotFinished : AILogic
{
    private EnemyAttackState E_Atk_State;

    public LogicAttackNotFinished(EnemyAttackState eState)
    {
        m_name = "LogicAttackNotFinished";
        E_Atk_State = eState;
    }

    public override AILogic CloneSelf()
    {
        return new LogicAttackNotFinished(E_Atk_State);
    }

    public override bool Evaluate()
    {
        return E_Atk_State.MyAttackState == EnemyAttackState.AttackState.Attacking;
    }

}
