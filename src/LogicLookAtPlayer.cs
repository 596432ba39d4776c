/*
 * Turns m_GameObject toward the player on each evaluation and always returns false, so it acts
 * only through its side effect.
 */
using UnityEngine;

public class LogicLookAtPlayer : AILogic
{
    public LogicLookAtPlayer()
    {
        m_name = "Look At Player";
    }

    public override AILogic CloneSelf()
    {
        return new LogicLookAtPlayer();
    }

    public override bool Evaluate()
    {
        Quaternion originalRot = m_GameObject.transform.rotation;
        Quaternion lookingAtRot = Quaternion.LookRotation(Globals.PlayerObject.transform.position
                                                    - m_GameObject.transform.position);
        // t = 10 × deltaTime is about 0.17 at 60 frames per second, which turns about a sixth of
        // the remaining angle per call.
        m_GameObject.transform.rotation = Quaternion.Slerp(originalRot, lookingAtRot, 10f * Time.deltaTime);
        return false;
    }

}
