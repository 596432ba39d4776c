/*
 * Fires a three-bullet spread from the enemy at the player and starts its attack animation. DoThis
 * works out one aim direction, and ShootBullet takes a bullet from the pool and launches it along
 * that direction plus a sideways offset.
 */
using UnityEngine;

public class ActionSplitShotTowardsEnemy : AIAction 
{
    public ActionSplitShotTowardsEnemy()
    {
        m_name = "SplitShot Target";
    }

    public override AIAction CloneSelf()
    {
        return new ActionSplitShotTowardsEnemy();
    }

    public override void DoThis()
    {
        var target = Globals.PlayerObject;
        // Aims one unit below the player's position, measured from the enemy's origin rather than
        // from the spawn point.
        var AimDirection = (target.transform.position - new Vector3(0,1,0) - m_GameObject.transform.position).normalized;
        // Turns the aim 90 degrees in the horizontal plane, giving the sideways direction for the
        // two outer bullets.
        var PerpendicularVector = new Vector3(AimDirection.z, 0, -AimDirection.x);

        ShootBullet(AimDirection, Vector3.zero);
        ShootBullet(AimDirection, PerpendicularVector);
        ShootBullet(AimDirection, -PerpendicularVector);
		m_GameObject.GetComponentInChildren<Animator>().SetBool("IsAttacking", true);
		iTween.FadeTo(m_GameObject, iTween.Hash("onComplete", "ResetAnimation", "time", 0.2f));
    }

    private void ShootBullet(Vector3 mainVec, Vector3 perpVec)
    {
        var obj = ObjectPool.instance.GetObjectForType("EnemyBullet2", false);
        var EnemyBulletSpawnPoint = m_GameObject.transform.FindChild("SkillSpawnPoint");

        DebugUtils.Assert(EnemyBulletSpawnPoint);
        obj.transform.position = EnemyBulletSpawnPoint.position;

        float factor = 0.5f;
        // For a level aim, adding half the perpendicular and normalizing gives about 26.6 degrees
        // of spread to each side. A zero perpVec leaves the centre shot unchanged.
        mainVec += perpVec * factor;
        mainVec.Normalize();

        float magnitude = 10f;
        obj.rigidbody.velocity = mainVec * magnitude;
    }
}
