/*
 * A puzzle turret that shoots straight ahead instead of aiming. Start registers two behaviours:
 * LogicTrueAfter2Seconds paired with ActionShootForward, and an always-true pair whose action does
 * nothing.
 */
using InControl;
using UnityEngine;

public class PuzzleTowerShooter : AIBase
{
    private CurrentState cs;
	private float myTimer;

    public override void Start() {
		base.Start();
        cs = GetComponent<CurrentState>();
        DebugUtils.Assert(cs);

        AIBehaviour ab = new AIBehaviour();
        ab.AttachLogic(new LogicTrueAfter2Seconds());
        ab.AttachDecision(new ActionShootForward() );
        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicAlwaysTrue());
        ab.AttachDecision(new ActionDoNothing());
        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);
	}
	
	// Update is called once per frame
	public void Update () {
	}
}
