/*
 * An enemy that summons boomers whenever LogicCheckSummonTime allows and otherwise turns to face
 * the player. Start takes the CharacterStatus component and registers these two AI behaviours on
 * refAIUnit.
 */
using InControl;
using UnityEngine;

public class EnemySummoner : AIBase
{
    private CharacterStatus cs;
	private float myTimer;

    public GameObject bulletPrefab;



	public Vector3 TargetPos = new Vector3();  // or some other useful version tracking this target

    public override void Start()
    {
        base.Start();
        cs = GetComponent<CharacterStatus>();
        DebugUtils.Assert(cs);

        AIBehaviour ab;

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicCheckSummonTime());
        ab.AttachDecision(new ActionSummonBoomer());

        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);

		ab = new AIBehaviour ();
		ab.AttachLogic (new LogicLookAtPlayer ());
		ab.AttachDecision(new ActionDoNothing());


		ab.AttachGameObject (gameObject);
		refAIUnit.AttachBehaviour (ab);
	}
	
	// Update is called once per frame
	public void Update () 
    {
	}
}
