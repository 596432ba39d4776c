/*
 * While the player stays inside this trigger, the player's AOE_DD_Modifier is set to DamageFactor,
 * and it returns to 1 once a short timer runs out. OnTriggerStay refills the timer during each
 * physics step and Update counts it down, so the boost lasts about 0.1 seconds after the player
 * leaves.
 */
using UnityEngine;

public class AOE_DoubleDmg : MonoBehaviour 
{
    /// <summary>
    /// Static, so every instance shares one timer. Any zone touching the player keeps the boost
    /// alive, and each instance's Update subtracts from the same value.
    /// </summary>
    static float BoostTimeLeft = 0;
    CharacterStatus PlayerCharStatus;
    public float DamageFactor = 1.5f;
    float EffectDuration = 0.1f;
	void Start () 
    {	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(PlayerCharStatus == null)
        {
            PlayerCharStatus = Globals.PlayerObject.GetComponent<CharacterStatus>();
            DebugUtils.Assert(PlayerCharStatus != null, "Cannot Find player's CharacterStatus");
        }

        if(BoostTimeLeft > 0)
        {
            BoostTimeLeft -= Time.deltaTime;
            PlayerCharStatus.AOE_DD_Modifier = DamageFactor;
        }
        else
        {
            PlayerCharStatus.AOE_DD_Modifier = 1f;
        }
	}


    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "Player")
        {
            BoostTimeLeft = EffectDuration;
        }
    }
}
