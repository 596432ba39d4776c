/*
 * Returns true until about 0.05 s of evaluation time has passed, then false on every later call. A
 * clone starts the countdown again.
 */
using UnityEngine;

public class Logic1SecondDelay : AILogic
{
	private float timer = 0.05f;
    public Logic1SecondDelay()
    {
		m_name = "Logic1SecondDelay";
    }

    public override AILogic CloneSelf()
    {
		return new Logic1SecondDelay();
    }

    public override bool Evaluate()
    {
		timer -= Time.deltaTime;
		if (timer >= 0) {
			return true;
		}
		timer = -0.01f;
        return false;
    }
}
