/*
 * Runs a hold-to-hack checkpoint. While the player is inside the trigger and holds Space, the
 * remaining lock time counts down and screens switch to offcolor in proportion to the elapsed
 * time. When it reaches zero, the checkpoint unlocks the next one, kills enemies and stops waves,
 * and marks itself done. Releasing Space early restores the screens and restarts the full time. A
 * checkpoint placed under StartPoint starts already hacked.
 */
using UnityEngine;

public class HackingCheckpoint : MonoBehaviour {

    bool inside = false;
    public float LockTimer;
    public GameObject[] screens;
    Material normalcolor;
    public Material offcolor;
    public Material baseoffcolor;
    /// <summary>
    /// True means still locked and hackable. Completion sets it to false, and after that Update
    /// does nothing.
    /// </summary>
    public bool disabled = true;
    float lockTimer = 3;
    // Use this for initialization
    void Start () {
        lockTimer = LockTimer;
        // The first screen's material is kept so a failed attempt can restore every screen to it.
        if (screens[0])
        {
           normalcolor = screens[0].GetComponent<SkinnedMeshRenderer>().material;
        }
        if (transform.parent.name == "StartPoint")
        {
            for (int i = 0; i < screens.Length; i++)
            {
                screens[i].GetComponent<SkinnedMeshRenderer>().material = offcolor;
            }
            disabled = false;
            transform.FindChild("Checkpoint_Base").FindChild("CheckPoint_Base").renderer.material = baseoffcolor;
        }
    }
	
	// Update is called once per frame
	void Update () {
	    if(disabled && inside == true)
        {
            if (Input.GetKey(KeyCode.Space))
            {
                SFXLoopBox.instance.Play("HackingProcess");
                // The player is held in place on every frame Space is held.
                Globals.PlayerObject.rigidbody.velocity = Vector3.zero;
                Globals.IsHacking = true;
                lockTimer-=Time.deltaTime;
                float remainingFraction = lockTimer / LockTimer;
                // With 4 screens and LockTimer 3, a remaining time of 1.5 gives fraction 0.5, so 2
                // screens stay locked and screens 0 and 1 switch off.
                int screensStillLocked = (int)(screens.Length * remainingFraction);
                int screensToSwitchOff = (screens.Length - screensStillLocked);
                for (int i = 0; i < screensToSwitchOff; i++)
                {
                    screens[i].GetComponent<SkinnedMeshRenderer>().material = offcolor;
                }
                // Completion runs once, because disabled becomes false.
                if(lockTimer <= 0)
                {
                    transform.FindChild("HackingDone").gameObject.SetActive(true);
                    SFXLoopBox.instance.Stop("HackingProcess");
                    SFX_List.instance.PlayOnce(SFX_List.SFX_Name.HackingSuccess, Globals.PlayerObject.transform.position, 1.0f);
                    Globals.IsHacking = false;
                    CheckpointUnlocker.instance.UnlockNext();
                    disabled = false;
                    Hacks.KillStuffsAndStopWaves();
                    transform.FindChild("Checkpoint_Base").FindChild("CheckPoint_Base").renderer.material = baseoffcolor;
                    iTween.ColorTo(transform.parent.FindChild("RoomSpawnTrigger").FindChild("MinimapPlane").gameObject, new Color(0.0f, 1.0f, 1.0f, 1.0f), 1.0f);
                }
            }
            // Releasing Space before completion counts as a failed attempt.
            if (Input.GetKeyUp(KeyCode.Space))
            {
                SFXLoopBox.instance.Stop("HackingProcess");
                SFX_List.instance.PlayOnce(SFX_List.SFX_Name.HackingFailed, Globals.PlayerObject.transform.position, 1.0f);
                Globals.IsHacking = false;
                for (int i = 0; i < screens.Length; i++)
                {
                    screens[i].GetComponent<SkinnedMeshRenderer>().material = normalcolor;
                }
                // Lock time restarts from the public LockTimer, as it does for the first attempt.
                lockTimer = LockTimer;
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.name == "Player")
        {
            inside = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.name == "Player")
        {
            inside = false;
        }
    }
}
