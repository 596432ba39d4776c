/*
 * Returns true each time more than 2 s of level time have passed since construction or since the
 * last true. It therefore fires at intervals of at least 2 s while evaluated.
 */
using UnityEngine;

public class LogicTrueAfter2Seconds : AILogic
{
    private float m_Time;
	private float TimeBeforeTrue = 2;
    public LogicTrueAfter2Seconds()
    {
        m_name = "Every 2 Seconds";
        m_Time = Time.timeSinceLevelLoad;
    }

    public override AILogic CloneSelf()
    {
        return new LogicTrueAfter2Seconds();
    }

    public override bool Evaluate()
    {
        if (Time.timeSinceLevelLoad - m_Time > TimeBeforeTrue)
        {
            m_Time = Time.timeSinceLevelLoad;
            return true;
        }
        return false;
    }
}
