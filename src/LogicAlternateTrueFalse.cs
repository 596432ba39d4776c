/*
 * Alternates its result on each call: count becomes 2 on the first call, giving true, then false,
 * true and so on. A clone restarts at true.
 */
using UnityEngine;

public class LogicAlternateTrueFalse : AILogic
{
    public int count = 1;
    public LogicAlternateTrueFalse()
    {
        m_name = "Alternate True False";
    }

    public override AILogic CloneSelf()
    {
        return new LogicAlternateTrueFalse();
    }

    public override bool Evaluate()
    {
        count += 1;
        return count % 2 == 0;
    }
}
