/*
 * A fixed turret enemy that keeps facing the player and fires an enemy bullet whenever
 * LogicForEnemyShooter allows. Start registers these two AI behaviours. ResetAnimation clears the
 * IsAttacking flag on the child Animator.
 */
using InControl;
using UnityEngine;

public class EnemyTowerShooter : AIBase
{
    private CurrentState cs;
	private float myTimer;

    public override void Start() {
		base.Start();
        cs = GetComponent<CurrentState>();
        DebugUtils.Assert(cs);

        AIBehaviour ab = new AIBehaviour();
        ab.AttachLogic(new LogicLookAtPlayer());
        ab.AttachDecision(new ActionDoNothing());
        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicForEnemyShooter());
        ab.AttachDecision(new ActionAttackTargetWithEnemyBullet());
        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);
	}
	
	// Update is called once per frame
	public void Update () {
	}

	public void ResetAnimation()
	{
		gameObject.GetComponentInChildren<Animator>().SetBool("IsAttacking", false);
	}
}
