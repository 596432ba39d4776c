/*
 * A melee enemy with spinning sword shields that open up to attack. Start wires six AI behaviours
 * around the shared MyState: wait while a state is in progress, recover after an attack, start an
 * attack that is ready, prepare when close and facing, move when facing, and otherwise turn.
 * PrepareForAttack and RecoverFromAttacking only flip MyShieldState. Each frame Update swings the
 * sub-shields toward the open or closed angle and speeds up or slows the spin. UpdateEnemyState
 * then reports preparing or recovering as done once the angle reaches its limit.
 */
using System.Collections.Generic;
using InControl;
using UnityEngine;

public class EnemySwordShielder : AIBase
{
    private CurrentState cs;



    public Transform MainSwordShields;

    

    public EnemyAttackState MyState;

    public GameObject MyMainBody;

    public enum ShieldState
    {
        Closed,
        Opened
    }
    /// <summary>
    /// Runs from OpenAngle, -90, to CloseAngle, 0, on each sub-shield's x axis, and starts closed.
    /// </summary>
    private float ShieldAngle = 0f;
    private float OpenAngle = -90f;
    private float CloseAngle = 0f;

    private ShieldState MyShieldState = ShieldState.Closed;

    public List<Transform> SubsSwordShield = new List<Transform>();

    public float TransitionSpd = 10f;
    
    public float ShieldSpinSpd = 5f;
    public float SpinSpdAccel  = 20f;
    public float MinSpinSpd = 5f;
    public float MaxSpinSpd = 20f;

    public override void Start()
    {
        // Starts the spin at its floor, so ShieldHitPlayer reports no hit until the shields have
        // opened and sped up.
        ShieldSpinSpd = MinSpinSpd;
        base.Start();
        cs = GetComponent<CurrentState>();
        DebugUtils.Assert(cs);

        AIBehaviour ab = new AIBehaviour();
        ab.AttachLogic(new LogicEnemyStateInProgress(MyState));
        ab.AttachDecision(new ActionDoNothing());
        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);

		ab = new AIBehaviour ();
		ab.AttachLogic (new LogicAttackFinished(MyState));
		ab.AttachDecision (new ActionRecoverFromAttack(MyState));
		ab.AttachGameObject (gameObject);
		refAIUnit.AttachBehaviour (ab);

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicAttackIsReady(MyState));
        ab.AttachDecision(new ActionStartAttack(MyState));

        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);

        // Facing tolerance in degrees, shared by the prepare check and the move check.
        float angle = 20f;

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicCloseToPlayerAndFacingHim(8f, MyMainBody, angle));
        ab.AttachDecision(new ActionPrepareAttack(MyState));
        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);


        ab = new AIBehaviour();
        ab.AttachLogic(new LogicFacingPlayer(MyMainBody, angle));
        ab.AttachDecision(new ActionMoveTowardPlayer(MyMainBody, 10f, 5f));
        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);

        ab = new AIBehaviour();
        ab.AttachLogic(new LogicAlwaysTrue());
        ab.AttachDecision(new ActionTurnToPlayer(MyMainBody, 1.5f));
        ab.AttachGameObject(gameObject);
        refAIUnit.AttachBehaviour(ab);
    }

    void PrepareForAttack()
    {
        MyShieldState = ShieldState.Opened;
    }
    void RecoverFromAttacking()
    {
        MyShieldState = ShieldState.Closed;
    }

    void UpdateShield(float delta)
    {
        // delta is in degrees per second. With TransitionSpd 10, going from 0 to -90 takes 9
        // seconds.
        ShieldAngle += delta * Time.deltaTime;

        // Clamps the angle to [-90, 0] so the >= and <= checks in UpdateEnemyState land exactly on
        // the limits.
        if (ShieldAngle < OpenAngle)
        {
            ShieldAngle = OpenAngle;
        }

        if (ShieldAngle > CloseAngle)
        {
            ShieldAngle = CloseAngle;
        }

        foreach (Transform sub in SubsSwordShield)
        {
            // Replaces only the euler x on each sub-shield and keeps its current y and z.
            sub.eulerAngles = new Vector3(ShieldAngle, sub.eulerAngles.y, sub.eulerAngles.z);
        }
    }

    void SpinShield()
    {
        // Rotates the main shield group about y by ShieldSpinSpd degrees per second.
        MainSwordShields.eulerAngles = new Vector3(MainSwordShields.eulerAngles.x, MainSwordShields.eulerAngles.y + ShieldSpinSpd * Time.deltaTime, MainSwordShields.eulerAngles.z);

    }
    void ChangeSpinSpd(float delta)
    {
        // With SpinSpdAccel 20, the spin rises from 5 to 20 in 0.75 seconds, and the clamp below
        // then holds it there.
        ShieldSpinSpd += delta * Time.deltaTime;

        ShieldSpinSpd = ShieldSpinSpd > MaxSpinSpd ? MaxSpinSpd : ShieldSpinSpd;
        ShieldSpinSpd = ShieldSpinSpd   < MinSpinSpd  ? MinSpinSpd : ShieldSpinSpd;
    }

    void UpdateEnemyState()
    {
		// These checks pass only after the clamp in UpdateShield pins ShieldAngle to a limit, so
		// RecoverDone and PrepareDone wait for the full swing.
		if(MyState.MyAttackState == EnemyAttackState.AttackState.Recovering && ShieldAngle >= CloseAngle)
        {
            MyState.MyAttackState = EnemyAttackState.AttackState.RecoverDone;
        }

        if(MyState.MyAttackState == EnemyAttackState.AttackState.Preparing && ShieldAngle <= OpenAngle)
        {
            MyState.MyAttackState = EnemyAttackState.AttackState.PrepareDone;
        }
    }
	// Update is called once per frame
	void Update ()
    {
        if(MyShieldState == ShieldState.Opened)
        {
            UpdateShield(-TransitionSpd);
            ChangeSpinSpd(SpinSpdAccel);
            SFX_List.instance.PlayOnce(SFX_List.SFX_Name.SwordSpinning, gameObject.transform.position, 1f);

        }
        else if(MyShieldState == ShieldState.Closed)
        {
            UpdateShield(TransitionSpd);
            ChangeSpinSpd(-SpinSpdAccel);
        }

        // The spin runs in both states, so a closing shield keeps turning while its speed falls
        // toward MinSpinSpd.
        SpinShield();

        UpdateEnemyState();
	}

    public bool ShieldHitPlayer()
    {
        bool answer = false;
        // The threshold is the midpoint, 12.5 with the defaults 5 and 20. At 20 per second of
        // acceleration, it is reached 0.375 seconds after opening starts.
        if (ShieldSpinSpd > (MinSpinSpd + MaxSpinSpd) / 2f)
        {
            answer = true;
            // Uses the same defence-scaled plus flat formula as the other enemies, with
            // EnemySworderDamage. Mathf.Max keeps the first term from going negative.
            float damage = ((Mathf.Max(0f, Globals.GameVariables.EnemySworderDamage - Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense)) / (Globals.GameVariables.EnemySworderDamage + Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense)) * Globals.GameVariables.EnemyPercent1 * Globals.GameVariables.EnemySworderDamage
                + Globals.GameVariables.EnemySworderDamage * Globals.GameVariables.EnemyPercent2
                ;

            Globals.PlayerObject.GetComponent<CharacterStatus>().TakeDamage(damage);
        }
        // SwordShieldAttack uses this result to decide whether to spawn a hit effect.
        return answer;
    }

}
