/*
 * Holds an enemy's attack phase, which the AI logic and action classes and attack components such
 * as ChargeAttack read and set. Each Start method sets a phase and then broadcasts a message.
 * Update turns CoolingDown into CoolDownDone after CooldownTime seconds.
 */
using UnityEngine;

public class EnemyAttackState : MonoBehaviour 
{
    public enum AttackState
    {
        Preparing,
        PrepareDone,
        Attacking,
        AttackDone,
        Recovering,
        RecoverDone,
        CoolingDown,
        CoolDownDone
    };

    public AttackState MyAttackState = AttackState.CoolDownDone;
    public bool HasCoolDownTime = true;
    public float CooldownTime = 2;

	private float timer = 0;
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	    if (HasCoolDownTime && MyAttackState == AttackState.CoolingDown)
	    {
	        timer -= Time.deltaTime;
            if (timer <= 0)
            {
                MyAttackState = AttackState.CoolDownDone;
            }
	    }
	    // Until another component sets CoolingDown, the timer holds the whole CooldownTime.
	    else
	    {
	        timer = CooldownTime;
	    }
	}

    public void StartPreparing()
    {
        MyAttackState = AttackState.Preparing;
        // SendMessage runs the named method on every script on this GameObject. The phase is set
        // first so the receivers already see it.
        SendMessage("PrepareForAttack");
    }

    public void StartAttacking()
    {
        MyAttackState = AttackState.Attacking;
        SendMessage("StartAttack");
    }

    public void StartRecovering()
    {
        MyAttackState = AttackState.Recovering;
        SendMessage("RecoverFromAttacking");
    }
}
