using UnityEngine;

public class TutorialSkillControl : MonoBehaviour {

    /// <summary>
    /// One flag per skill slot; true disables that skill when the player enters.
    /// </summary>
    public bool[] SkilltoDisabled = new bool[6];

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Player" )
        {
            // Six slots are assumed to match the skill system's arrays.
            for (int j = 0; j < 6; ++j)
            {
                // only a disabled skill is being set enabled in the tutorial area 
                // has effect time for next skill
                if(Globals.PSkillSystem.SkillDisabled[j] && !SkilltoDisabled[j] )
                {
                    // A skill switched from disabled to enabled gets its last fire set 20 s ago,
                    // so its cooldown does not block it.
                    Globals.PSkillSystem.skills[j].timeSinceLastFire = 20f;   
                }
                Globals.PSkillSystem.SkillDisabled[j] = SkilltoDisabled[j];
            }
        }
    }

}
