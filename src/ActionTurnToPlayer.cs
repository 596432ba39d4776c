/*
 * Turns MainBody, not m_GameObject, part of the way toward the player on each call.
 */
using UnityEngine;

public class ActionTurnToPlayer : AIAction
{
    private GameObject MainBody;
    private float TurningSpd = 1;
    public ActionTurnToPlayer(GameObject main_body, float turn_spd)
    {
        MainBody = main_body;
        TurningSpd = turn_spd;
        m_name = "ActionTurnToTarget";
    }

    public override AIAction CloneSelf()
    {
        return new ActionTurnToPlayer(MainBody, TurningSpd);
    }

    public override void DoThis()
    {
        Vector3 targetVector = Globals.PlayerObject.transform.position - MainBody.transform.position;
        targetVector.Normalize();
        Quaternion lookingAtTarget = Quaternion.LookRotation(targetVector);
        // Slerp covers a fraction TurningSpd × deltaTime of the remaining angle; with TurningSpd 2
        // and deltaTime 0.02 that is 4 percent per call. The full 3D vector is used, so the body
        // can pitch as well as yaw.
        MainBody.transform.rotation = Quaternion.Slerp(MainBody.transform.rotation, lookingAtTarget, TurningSpd * Time.deltaTime);
    }
}
