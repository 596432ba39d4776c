/*
 * Drives a charge lunge while EnemyAttackState reports Attacking. Speed rises until ChargeDistance
 * has been covered, then falls to zero, and the state is then set to AttackDone. StartAttack,
 * reached through the SendMessage in EnemyAttackState.StartAttacking, resets the progress before
 * each charge.
 */
using UnityEngine;

public class ChargeAttack : MonoBehaviour 
{
    public float ChargeSpd = 10;
    public float ChargeAccel = 0.5f;
    public float ChargeDeAccel = 2;
    public float ChargeDistance = 5;

    private float SpeedSoFar;
    private float DistanceSoFar;
    private bool AttackingDone = false;
    public Transform MyMainBody;
    public EnemyAttackState MyState;
	// Use this for initialization
	void Start () 
    {
        DebugUtils.Assert(MyState != null, "Need assign EnemyAttackState in game editor");
	}
	
	// Update is called once per frame
	void Update () 
    {
        
        if (MyState.MyAttackState == EnemyAttackState.AttackState.Attacking)
        {
            if (!AttackingDone)
            {
                ChargeAttacking();
            }
            else
            {
                ChargeBraking();
            }
        }
	}

    void StartAttack()
    {
        SpeedSoFar = 0;
        DistanceSoFar = 0;
        AttackingDone = false;
    }

    /// <summary>
    /// With the defaults (accel 0.5, cap 10, distance 5), speed is 0.5t and distance is 0.25t². The
    /// charge therefore ends after about 4.5 s at a speed of about 2.2, below the cap.
    /// </summary>
    void ChargeAttacking()
    {
        SpeedSoFar += ChargeAccel * Time.deltaTime;
        SpeedSoFar = SpeedSoFar > ChargeSpd ? ChargeSpd : SpeedSoFar;
        UpdateVelocity();

        DistanceSoFar += SpeedSoFar * Time.deltaTime;

        if (DistanceSoFar >= ChargeDistance)
        {
            AttackingDone = true;
        }
    }

    /// <summary>
    /// Clamping at 0 lets the done check fire on the same frame speed reaches zero. At the default
    /// 2 per second, braking from about 2.2 takes about 1.1 s.
    /// </summary>
    void ChargeBraking()
    {
        SpeedSoFar -= ChargeDeAccel * Time.deltaTime;
        SpeedSoFar = SpeedSoFar < 0 ? 0 : SpeedSoFar;
        UpdateVelocity();

        if (SpeedSoFar <= 0)
        {
            MyState.MyAttackState = EnemyAttackState.AttackState.AttackDone;
        }
    }

    void UpdateVelocity()
    {
        // Overwrites the whole velocity, vertical part included, along MyMainBody's forward.
        transform.rigidbody.velocity = MyMainBody.forward * SpeedSoFar;
    }
}
