/*
 * Returns true each time more than TimeBeforeTrue seconds of level time have passed since
 * construction or since the last true.
 */
using UnityEngine;

public class LogicRepeatedTimer : AILogic
{
    private float m_Time;
	public float TimeBeforeTrue = 1;
    public LogicRepeatedTimer(float timer)
    {
		TimeBeforeTrue = timer;
        m_name = "Repeat Timer";
        m_Time = Time.timeSinceLevelLoad;
    }

    public override AILogic CloneSelf()
    {
		Debug.Log("cloning LogicRepeatedTimer at " + TimeBeforeTrue);
		// The clone copies the interval but starts timing from its own creation.
		return new LogicRepeatedTimer(TimeBeforeTrue);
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
