/*
 * A ranged enemy that keeps facing the player and fires a split shot on a repeating two-second
 * timer. ResetAnimation clears the IsAttacking flag on the child Animator.
 */
using InControl;
using UnityEngine;

public class EnemySplitShooter : AIBase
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
        ab.AttachLogic(new LogicRepeatedTimer(2f));
        ab.AttachDecision(new ActionSplitShotTowardsEnemy());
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
