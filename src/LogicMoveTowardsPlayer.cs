/*
 * Each call turns m_GameObject toward the player and sets its horizontal velocity to 5 toward the
 * player, then returns false.
 */
using UnityEngine;

public class LogicMoveTowardsPlayer : AILogic
{
    private float speed = 5;
    public LogicMoveTowardsPlayer()
    {
        m_name = "Move Towards Player";
    }

    public override AILogic CloneSelf()
    {
        return new LogicMoveTowardsPlayer();
    }

    public override bool Evaluate()
    {
        Vector3 targetVector = Globals.PlayerObject.transform.position - m_GameObject.transform.position;
        Quaternion originalRot = m_GameObject.transform.rotation;
        targetVector.y = 0;
        targetVector = targetVector.normalized;

        // The rotation uses the unflattened vector, so it can pitch while the movement stays
        // level.
        Quaternion lookingAtRot = Quaternion.LookRotation(Globals.PlayerObject.transform.position - m_GameObject.transform.position);
        m_GameObject.transform.rotation = Quaternion.Slerp(originalRot, lookingAtRot, 10f * Time.deltaTime);

        targetVector *= speed;
        // Keeping the current y velocity leaves gravity and jumps untouched while x and z are
        // replaced.
        m_GameObject.rigidbody.velocity = new Vector3(targetVector.x, m_GameObject.rigidbody.velocity.y, targetVector.z);
        return false;
    }
}
