using InControl;
using UnityEngine;

public class EnemyCharger : AIBase
{
    private CurrentState cs;
    private float myTimer;

    public GameObject bulletPrefab;

    public bool charging = false; //This bool takes charge of re-directing the charger to charge to a given direction
	                              //It will be false even though a charger had finished charging but hasnt hit anything yet
	                              //To prevent any spazzy motion from retargeting.

	public Vector3 TargetPos = new Vector3();  // or some other useful version tracking this target

    public override void Start() {
		base.Start();
        cs = GetComponent<CurrentState>();
        DebugUtils.Assert(cs);

        AIBehaviour ab;

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicLookAtPlayerAndTargetPositionCharger());
        ab.AttachDecision(new ActionStartCharge());

        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicCharging());
        ab.AttachDecision(new ActionDoNothing());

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

	public void OnCollisionEnter(Collision col)
	{
			// Floor contacts are ignored so touching the ground does not end a charge.
			if(col.gameObject.name != "Floor")
			{
				if(charging)
				{
					// Any other contact ends the charge, and it is cleared before damage so one
					// charge hits at most once.
					charging = false;
					if(col.gameObject.name == "Player")
					{
						// Mathf.Max keeps the scaled part at zero or more when defence exceeds
						// damage, so the flat part is still dealt. Example: damage 10, defence 20,
						// percents 0.5 and 0.5 give 0 + 5 = 5.
						float damage = (Mathf.Max(0f,(Globals.GameVariables.EnemyChargerDamage - Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense)) / (Globals.GameVariables.EnemyChargerDamage + Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense)) * Globals.GameVariables.EnemyPercent1 * Globals.GameVariables.EnemyChargerDamage
							+ Globals.GameVariables.EnemyChargerDamage * Globals.GameVariables.EnemyPercent2
							;
						Globals.PlayerObject.GetComponent<CharacterStatus>().TakeDamage(damage);
						// LookRotation uses the velocity while it is still set; it is zeroed
						// further down.
						GameObject pHit = (GameObject)Instantiate (Resources.Load("Particles/StandardEnemyBulletHit"), gameObject.transform.position, Quaternion.LookRotation(rigidbody.velocity));
						// The hit effect is pulled 2 units back along the travel direction so it
						// appears on the near side.
						pHit.transform.position -= rigidbody.velocity.normalized * 2f;
						pHit.transform.parent = Globals.ParticleSystemsHolderObject.transform;

					}
					// Stops the charger dead after any non-floor hit while charging.
					rigidbody.velocity = new Vector3(0,0,0);
				}

			}

	}

}
