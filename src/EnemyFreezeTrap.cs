/*
 * A trap that freezes the player on contact and rearms after five seconds. On contact it takes
 * control away from the player, slows WASD movement to near zero, shows the global ice cube and
 * disables the player's Bobbing child. An iTween fade on the player then sends UnfreezePlayer
 * after 1.5 seconds. Update counts the cooldown the same way as the flame trap.
 */
using InControl;
using UnityEngine;

public class EnemyFreezeTrap : AIBase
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
                SpawnTimer = 0f;

                IsDead = false;
                transform.FindChild("IceTrapV2").FindChild("FreezeTrapParticle").particleSystem.enableEmission = true;
            }
        }
	}
    private void OnTriggerStay(Collider col)
    {
        if(col.CompareTag("Player") && Globals.PlayerObject.GetComponent<PlayerSpecificBehaviours>().DashingTime <= 0f && !IsDead)
        {
            IsDead = true;
            transform.FindChild("IceTrapV2").FindChild("FreezeTrapParticle").particleSystem.enableEmission = false;
            // This is set through the type, so it is a static value shared across the program
            // until something restores it.
            WASDController.SpeedModifier = 0.01f;
            Globals.PlayerHasControl = false;
            // The fade acts as a 1.5-second timer. Its oncomplete message goes to the player
            // object, which needs an UnfreezePlayer handler to undo these changes.
            iTween.FadeTo(col.gameObject, iTween.Hash("oncomplete", "UnfreezePlayer", "time", 1.5f));
            Globals.IceCube.SetActive(true);

            Globals.PlayerObject.GetComponentInChildren<Bobbing>().enabled = false;
        }
    }
}
