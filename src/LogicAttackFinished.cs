/*
 * True only when the shared EnemyAttackState reaches AttackDone, as ChargeAttack sets after
 * braking to a stop. It leaves m_name at the base-class default.
 */
using UnityEngine;

public class LogicAttackFinished : AILogic
{
    private EnemyAttackState E_Atk_State;

    public LogicAttackFinished(EnemyAttackState eState) 
    {
        E_Atk_State = eState;
    }

    public override AILogic CloneSelf()
    {
        return new LogicAttackFinished(E_Atk_State);
    }

    public override bool Evaluate()
    {
        return E_Atk_State.MyAttackState == EnemyAttackState.AttackState.AttackDone;
    }

}
