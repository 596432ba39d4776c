/*
 * A flame trap that burns the player once on contact and then goes dormant for five seconds.
 * OnTriggerStay deals EnemyFlameTrapDamage, stops the flame particles, plays a burst and sets
 * IsDead. While IsDead is set, Update adds to SpawnTimer and turns emission back on when the timer
 * reaches TimeToRespawn. A player who is dashing passes through unharmed.
 */
using InControl;
using UnityEngine;

public class EnemyFlameTrap : AIBase
{
    private CurrentState cs;
    public GameObject bulletPrefab;
    public bool IsDead = false;
    private float SpawnTimer;
    private float TimeToRespawn = 5f;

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

    }
	
	// Update is called once per frame
	public void Update () 
    {
        if(IsDead)
        {
            SpawnTimer += Time.deltaTime;
            if(SpawnTimer >= TimeToRespawn)
            {
                // Reset here so the next cooldown starts from zero.
                SpawnTimer = 0f;

                IsDead = false;
                transform.FindChild("FireTrapV2").FindChild("FireTrapParticle").particleSystem.enableEmission = true;
            }
        }
	}
	private void OnTriggerStay(Collider col)
	{
        // The dash check lets a dashing player through. IsDead stops a repeat hit on every physics
        // step during the cooldown.
        if(col.CompareTag("Player") && Globals.PlayerObject.GetComponent<PlayerSpecificBehaviours>().DashingTime <= 0f && !IsDead)
        {
            Globals.PlayerObject.GetComponent<CharacterStatus>().TakeDamage(Globals.GameVariables.EnemyFlameTrapDamage);
                transform.FindChild("FireTrapV2").FindChild("FireTrapParticle").particleSystem.enableEmission = false;
                transform.FindChild("FireTrapV2").FindChild("FireTrapParticleBlow").particleSystem.Play();
            
            IsDead = true;
        }
	}
}
