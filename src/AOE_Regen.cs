/*
 * Regenerates health while a target stays in this trigger: the player by default, or Enemy-tagged
 * objects when ReverseToAffectEnemy is set. When the player enters, only a Regen status message is
 * flashed. OnTriggerStay then calls StartRegen with RegenPerSec on every physics step. The player
 * is skipped while its ImSafe flag is set.
 */
using UnityEngine;

public class AOE_Regen : MonoBehaviour 
{
    public float RegenPerSec = 5;
    public bool ReverseToAffectEnemy = false;
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    void OnTriggerEnter(Collider other)
    {
        CharacterStatus PlayerCS = Globals.PlayerObject.transform.GetComponent <CharacterStatus>();
        if (!ReverseToAffectEnemy && other.gameObject.name == "Player" && !PlayerCS.ImSafe)
        {
            StatusEffectUpdater.Instance.UpdateStatusEffects(FlashInMsg.MessageContent.Regen);
        }
    }

    void OnTriggerStay(Collider other)
    {
        CharacterStatus PlayerCS = Globals.PlayerObject.transform.GetComponent <CharacterStatus>();
        if (!ReverseToAffectEnemy && other.gameObject.name == "Player" && !PlayerCS.ImSafe)
        {
            DebugUtils.Assert(PlayerCS != null, "Cannot find Player character status");
            PlayerCS.StartRegen(RegenPerSec);
        }
        // This is not an else branch, so both checks run for every collider. With the flag off
        // only the player branch can fire, and with it on only the enemy branch can.
        if (ReverseToAffectEnemy && other.CompareTag("Enemy"))
        {
            CharacterStatus OtherCS = other.gameObject.transform.GetComponent<CharacterStatus>();
            DebugUtils.Assert(OtherCS != null, "Cannot find Enemy tagged object character status");
            OtherCS.StartRegen(RegenPerSec);
        }
    }
}
