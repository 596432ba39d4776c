/*
 * Runs a timer pattern: wait 2 s, start the attack animation, then return true three times 0.3 s
 * apart. After another 0.3 s it goes back to the 2 s wait.
 */
using UnityEngine;
using System.Collections.Generic;

public class LogicForEnemyShooter : AILogic
{
	float m_Time = 0;
	float TimeBeforeTrue;
    int counter = 0;
	List<float> Delays = new List<float>(7);
	public LogicForEnemyShooter()
	{
        m_name = "Logic For Enemy Shooter";
		m_Time = Time.timeSinceLevelLoad;

		Delays.Add(2);
		Delays.Add(0.3f);
		Delays.Add(0.3f);
		Delays.Add(0.3f);
		Delays.Add(0.3f);
		Delays.Add(0.3f);
		Delays.Add(0.3f);
		TimeBeforeTrue = Delays[0];
	}

	public override AILogic CloneSelf()
	{
		return new LogicForEnemyShooter();
	}

	public override bool Evaluate()
	{
		if (Time.timeSinceLevelLoad - m_Time > TimeBeforeTrue) 
		{
			m_Time = Time.timeSinceLevelLoad;
            // Trace: counter goes 0→1 (animation, jump to 2, false), then 3, 4 and 5 (each true).
            // At 6 it resets to 0 with a 2 s delay and returns false. Indices stay within the
            // seven delays.
            TimeBeforeTrue = Delays[counter += 1];
			if (counter == 1)
			{
                counter = 2;
                m_GameObject.GetComponentInChildren<Animator>().SetBool("IsAttacking", true);
		        iTween.FadeTo(m_GameObject, iTween.Hash("onComplete", "ResetAnimation", "time", 0.2f));
				return false;
			}
			if (counter == 6) 
            {
                counter = 0;
				TimeBeforeTrue = Delays[counter];
				return false;
			}
			return true; 
		}

		return false;
	}
}
