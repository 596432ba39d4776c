/*
 * An enemy that walks toward the player and blows itself up, hurting the player if it is close.
 * Start registers three AI behaviours with refAIUnit: an explode check paired with the explode
 * ticker, moving toward the player, and looking at the player. Explode sets its own Hp to 0 and
 * applies defence-scaled damage within range. Restart puts the timer, the flag and the idle
 * animation back to their starting state.
 */
using InControl;
using UnityEngine;

public class EnemyBoomer : AIBase
{
    private CharacterStatus cs;
	public float myTimer;

    public GameObject bulletPrefab;

    private ActionExplodeTicker aet;



	public bool startExplode;
    public Vector3 TargetPos = new Vector3();  // or some other useful version tracking this target

    public override void Start() {
		base.Start();
        cs = GetComponent<CharacterStatus>();
        DebugUtils.Assert(cs);

        AIBehaviour ab;

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicStartExplode());
        ab.AttachDecision(new ActionExplodeTicker());

		ab.AttachGameObject(gameObject);
		refAIUnit.AttachBehaviour (ab);

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicMoveTowardsPlayer());
        ab.AttachDecision(new ActionDoNothing());

		ab.AttachGameObject(gameObject);
		refAIUnit.AttachBehaviour (ab);


        ab = new AIBehaviour();
        ab.AttachLogic(new LogicLookAtPlayer());
        ab.AttachDecision(new ActionDoNothing());


		ab.AttachGameObject(gameObject);
		refAIUnit.AttachBehaviour (ab);
    }
	
	// Update is called once per frame
	public void Update () {
    }

    public void Restart()
    {
        // Returns the countdown to 1 and the explode flag to false. It replays the idle clip only
        // when an Animator is present.
        myTimer = 1f;
        startExplode = false;
        Animator a = gameObject.GetComponent<Animator>();
        if (a != null)
        {
            a.Play("IdleBoomer");
        }
    }

    public void Explode()
    {
        
        cs.Hp = 0;
		//As long as it's nearby, player should take 
		//Dmg * (enem - pl_def) / (enem + pl_def);
        Vector3 explodedDist = Globals.PlayerObject.transform.position - gameObject.transform.position;
        // Compares squared distance against 72, which gives a radius of about 8.49 units without
        // taking a square root.
        if(explodedDist.sqrMagnitude < 72f)
        {
            // Damage is a defence-scaled part plus a flat part. Example: damage 20, defence 10,
            // both percents 0.5 gives (10/30)*0.5*20 ≈ 3.33 plus 10, about 13.33. There is no
            // Mathf.Max here, so defence above the damage value makes the first term negative and
            // the total falls below the flat part.
            float damage = ((Globals.GameVariables.EnemyBoomerDamage - Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense) / (Globals.GameVariables.EnemyBoomerDamage + Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense)) * Globals.GameVariables.EnemyPercent1 * Globals.GameVariables.EnemyBoomerDamage
                + Globals.GameVariables.EnemyBoomerDamage * Globals.GameVariables.EnemyPercent2
                ;

            Globals.PlayerObject.GetComponent<CharacterStatus>().TakeDamage(damage);
        }
    }

}
