using UnityEngine;

public class FollowPlayerDirectly : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Copies only position, not rotation, each frame.
		transform.position = Globals.PlayerObject.transform.position;
	}
}
