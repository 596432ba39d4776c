/*
 * Each DoThis call takes one pooled EnemyBullet, places it at the owner's SkillSpawnPoint child
 * and sends it toward the player at speed 10.
 */
using UnityEngine;

public class ActionAttackTargetWithEnemyBullet : AIAction
{
	public ActionAttackTargetWithEnemyBullet() { m_name = "Attack Target"; }

	public override AIAction CloneSelf() { return new ActionAttackTargetWithEnemyBullet(); }

	public override void DoThis()
	{
	  GameObject obj_player = Globals.PlayerObject; 
		// The aim point is one unit below the player's position; normalizing next keeps the speed
		// at 10 whatever the distance.
		Vector3 vec_dir = (obj_player.transform.position - new Vector3 (0, 1, 0)) - m_GameObject.transform.position;
		vec_dir.Normalize();

		GameObject t_bullet = ObjectPool.instance.GetObjectForType("EnemyBullet", false);
		Transform spawn_point = m_GameObject.transform.FindChild("SkillSpawnPoint");
		DebugUtils.Assert(spawn_point);
		t_bullet.transform.position = spawn_point.position;
		t_bullet.rigidbody.velocity = vec_dir * 10.0f;
	}
}
