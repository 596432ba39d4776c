/*
 * Sets up the same two AI behaviours as the tower shooter: keep facing the player, and fire an
 * enemy bullet at the target whenever LogicForEnemyShooter allows.
 */
using InControl;
using UnityEngine;

public class PuzzleMovingPlatform : AIBase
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
}
