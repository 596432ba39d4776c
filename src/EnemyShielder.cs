/*
 * An enemy that summons a shield and fires a DDOS area attack at the player. Start registers five
 * AI behaviours on refAIUnit: summon the shield once, check whether the shield is active, a
 * one-second delay, aim at the player while starting the DDOS attack, and look at the player. Each
 * behaviour pairs one logic object with one action and is attached to this game object.
 */
using InControl;
using UnityEngine;

public class EnemyShielder : AIBase
{
    private CurrentState cs;
    private float myTimer;
    public GameObject bulletPrefab;
    public GameObject shieldPrefab;
    public Vector3 TargetPos = new Vector3();  // or some other useful version tracking this target

    public override void Start() {
        base.Start();
        cs = GetComponent<CurrentState>();
        DebugUtils.Assert(cs);

        AIBehaviour ab;

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicDoMeOnceOnly());
        ab.AttachDecision(new ActionSummonShield());
        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicCheckForShieldActive());
        ab.AttachDecision(new ActionDoNothing());
        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);


        ab = new AIBehaviour();
        ab.AttachLogic(new Logic1SecondDelay());
        ab.AttachDecision(new ActionDoNothing());
        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);



        ab = new AIBehaviour();
        ab.AttachLogic(new LogicLookAtPlayerAndTargetPosition());
        ab.AttachDecision(new ActionStartEnemyDDOS());

        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);


        ab = new AIBehaviour();
        ab.AttachLogic(new LogicLookAtPlayer());
        ab.AttachDecision(new ActionDoNothing());


        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);
    }
	// Update is called once per frame
	public void Update () {
    }

}
