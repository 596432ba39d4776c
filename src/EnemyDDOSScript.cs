/*
 * A pooled area attack. On Restart it hides its laser child and glides onto the player's current
 * position over one second using iTween, then flattens into a wide disc through the oncomplete
 * callback GrowEnemyDDOS. Update counts down two seconds and calls DoDamage once, guarded by
 * Exploded. DoDamage hurts and knocks back a player within 7 units, shows the laser and returns
 * the object to ObjectPool one second later. Restart must run before each reuse so the timer and
 * flag are reset.
 */
using UnityEngine;
using System.Collections;

public class EnemyDDOSScript : MonoBehaviour {
    /*Attached to main GameObject*/
    GameObject ddoslaser;
    private bool Exploded;
    /// <summary>
    /// Static default, used both as the field initializer and by Restart to reset the countdown.
    /// </summary>
    private static float OriginalTimeToExplode = 2f;
    private float TimeToExplode = OriginalTimeToExplode;
    void Start()
    {
        ddoslaser = transform.FindChild("DDOSLaser").gameObject;
    }

    void Restart()
    {
        if(ddoslaser)
        {
            ddoslaser.SetActive(false);
        }

        TimeToExplode = OriginalTimeToExplode;
        Exploded = false;
        // The target is the player's position at this moment; the move does not follow the player
        // afterward. The oncomplete string must match GrowEnemyDDOS, which iTween calls on this
        // object when the move ends.
        iTween.MoveTo(this.gameObject,
            iTween.Hash("x", Globals.PlayerObject.transform.position.x,
                        "y", Globals.PlayerObject.transform.position.y,
                        "z", Globals.PlayerObject.transform.position.z,
                        "time", 1f,
                        "easetype", iTween.EaseType.easeInOutCubic,
                        "oncomplete", "GrowEnemyDDOS"
                        ));
    }

	// Update is called once per frame
	void Update () 
    {
        TimeToExplode -= Time.deltaTime;
	    // Exploded limits DoDamage to one call per cycle, since TimeToExplode keeps falling below
	    // zero.
	    if(TimeToExplode < 0f && !Exploded)
        {
            DoDamage();
        }
	}


    void GrowEnemyDDOS()
    {
        iTween.ScaleTo(this.gameObject, new Vector3(10f, 0.2f, 10f), 1f);
    }

    void DoDamage()
    {
        Vector3 distance = this.gameObject.transform.position - Globals.PlayerObject.transform.position;
        // A squared distance below 49 means the player is within 7 units.
        if(distance.sqrMagnitude < 49f)
        {
            // Uses the same formula as the other enemies, with EnemyShielderDamage. Mathf.Max
            // keeps the first term at zero or above. Example: damage 20 and defence 30 leave only
            // the flat EnemyPercent2 share.
            float damage = ((Mathf.Max(0f, Globals.GameVariables.EnemyShielderDamage - Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense)) / (Globals.GameVariables.EnemyShielderDamage + Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense)) * Globals.GameVariables.EnemyPercent1 * Globals.GameVariables.EnemyShielderDamage
                + Globals.GameVariables.EnemyShielderDamage * Globals.GameVariables.EnemyPercent2
                ;
                
            Globals.PlayerObject.GetComponent<CharacterStatus>().TakeDamage(damage);
            // distance points from the player toward this object, so the negative factor pushes
            // the player away from the centre with a 40-unit velocity change.
            Globals.PlayerObject.rigidbody.AddForce((distance.normalized) * -40f, ForceMode.VelocityChange);
            GameObject pHit = (GameObject)Instantiate (Resources.Load("Particles/StandardEnemyDDOSHit"), this.gameObject.transform.position, Quaternion.LookRotation(Vector3.up));
            pHit.transform.parent = Globals.ParticleSystemsHolderObject.transform;

        }

        ddoslaser.SetActive(true);
        Exploded = true;
        // The one-second wait lets the laser stay visible before the object is pooled.
        StartCoroutine(DelayedPoolObject());
    }


    IEnumerator DelayedPoolObject ()
    {
        yield return new WaitForSeconds(1.0f);

        ObjectPool.instance.PoolObject (gameObject);
    }
}
