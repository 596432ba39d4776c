using UnityEngine;

public class PuzzleKillSwitch : MonoBehaviour 
{
    public GameObject ObjectToKill; 
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    /// <summary>
    /// Any collider entering sinks both the target and the switch by 20 units over 3 seconds.
    /// </summary>
    void OnTriggerEnter()
    {
        // A second entry queues another 20-unit drop, since nothing stops it running twice.
        iTween.MoveBy(ObjectToKill, new Vector3(0,-20,0), 3f);
        iTween.MoveBy(gameObject, new Vector3(0,-20,0), 3f);

        SFX_List.instance.PlayOnce(SFX_List.SFX_Name.KillSwitch, transform.position, 1f);

    }
}
