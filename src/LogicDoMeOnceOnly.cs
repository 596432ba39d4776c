/*
 * Returns true on its first evaluation and false on every later one. The flag is per instance, so
 * a clone fires once again.
 */
using UnityEngine;

public class LogicDoMeOnceOnly : AILogic
{
    private bool returnTrue = true;

    public LogicDoMeOnceOnly()
    {
        m_name = "LogicDoMeOnceOnly";
    }

    public override AILogic CloneSelf()
    {
        return new LogicDoMeOnceOnly();
    }

    public override bool Evaluate()
    {
        if (returnTrue)
        {
            returnTrue = false;
            return true;
        }
        return false;
    }
}
