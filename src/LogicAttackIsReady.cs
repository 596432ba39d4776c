/*
 * True only while the shared EnemyAttackState is in PrepareDone. The clone keeps the same
 * component reference, so both instances read one state.
 */
using UnityEngine;

public class LogicAttackIsReady : AILogic
{
    private EnemyAttackState E_Atk_State;

    public LogicAttackIsReady(EnemyAttackState eState)
    {
        m_name = "LogicAttackIsReady";
        E_Atk_State = eState;
    }

    public override AILogic CloneSelf()
    {
        return new LogicAttackIsReady(E_Atk_State);
    }

    public override bool Evaluate()
    {
        return E_Atk_State.MyAttackState == EnemyAttackState.AttackState.PrepareDone;
    }

}
