/*
 * Returns true on every evaluation, with no state or side effects.
 */
using UnityEngine;

public class LogicAlwaysTrue : AILogic
{
    public LogicAlwaysTrue()
    {
        m_name = "True";
    }

    public override AILogic CloneSelf()
    {
        return new LogicAlwaysTrue();
    }

    public override bool Evaluate()
    {
        return true;
    }
}
