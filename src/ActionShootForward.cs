/*
 * Each DoThis takes one pooled EnemyPuzzleBullet, places it at the owner's SkillSpawnPoint child
 * and fires it horizontally at speed 15.
 */
using UnityEngine;

public class ActionShootForward : AIAction
{
	public ActionShootForward() { m_name = "Attack Forward"; }

	public override AIAction CloneSelf() { return new ActionShootForward(); }

	public override void DoThis()
	{
		GameObject t_bullet = ObjectPool.instance.GetObjectForType("EnemyPuzzleBullet", false);
		Transform spawn_point = m_GameObject.transform.FindChild("SkillSpawnPoint");
		DebugUtils.Assert(spawn_point);
		t_bullet.transform.position = spawn_point.position;
		// Degrees become radians here, and cos(y-90) equals sin y while sin(y+90) equals cos y,
		// giving (sin y, 0, cos y). For example, yaw 0 gives velocity (0, 0, 15).
		t_bullet.rigidbody.velocity = new Vector3(Mathf.Cos((m_GameObject.transform.eulerAngles.y-90) * 3.14159f / 180.0f), 0, Mathf.Sin((m_GameObject.transform.eulerAngles.y+90) * 3.14159f / 180.0f)) * 15.0f;
	}
}
