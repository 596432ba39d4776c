using UnityEngine;

public class TutorialClear : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Any collider entering clears inventory and saves, not only the player.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        SkillUI.instance.ClearInventoryNSkeletons();
        SaveLoadGame.GetInstance().Save();
    }
}
