/*
 * True while the shared EnemyAttackState is in any active phase: Preparing, Attacking, Recovering
 * or CoolingDown. It is false in each Done phase, including CoolDownDone, the phase the component
 * starts in.
 */
using UnityEngine;

public class LogicEnemyStateInProgress : AILogic
{
    private EnemyAttackState E_Atk_State;

    public LogicEnemyStateInProgress(EnemyAttackState eState)
    {
        m_name = "LogicEnemyStateInProgress";
        E_Atk_State = eState;
    }

    public override AILogic CloneSelf()
    {
        return new LogicEnemyStateInProgress(E_Atk_State);
    }

    public override bool Evaluate()
    {
        return E_Atk_State.MyAttackState == EnemyAttackState.AttackState.Attacking
            || E_Atk_State.MyAttackState == EnemyAttackState.AttackState.CoolingDown
            || E_Atk_State.MyAttackState == EnemyAttackState.AttackState.Preparing
            || E_Atk_State.MyAttackState == EnemyAttackState.AttackState.Recovering
            ;
    }

}
