/*
 * Returns false on every evaluation, with no state or side effects.
 */
using UnityEngine;

public class LogicAlwaysFalse : AILogic
{
    public LogicAlwaysFalse()
    {
        m_name = "False";
    }

    public override AILogic CloneSelf()
    {
        return new LogicAlwaysFalse();
    }

    public override bool Evaluate()
    {
        return false;
    }
}
