/*
 * A stationary enemy whose only AI behaviour pairs an always-true check with a do-nothing action,
 * so it stands idle. Start also turns it to a random yaw.
 */
using System;
using InControl;
using UnityEngine;

public class EnemyCrystal : AIBase
{
    private CurrentState cs;
    public GameObject bulletPrefab;

    public override void Start() {
		base.Start();
        cs = GetComponent<CurrentState>();
        DebugUtils.Assert(cs);

        AIBehaviour ab;

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicAlwaysTrue());
        ab.AttachDecision(new ActionDoNothing());
        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);

        // Range with int arguments excludes the upper bound, so the yaw is a whole number of
        // degrees from 0 to 359.
        transform.eulerAngles = new Vector3(0,(float)UnityEngine.Random.Range(0,360),0);

    }
	
	// Update is called once per frame
	public void Update () {
    }
}
