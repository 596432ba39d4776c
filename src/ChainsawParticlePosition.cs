using UnityEngine;

public class ChainsawParticlePosition : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position = Globals.PlayerObject.transform.position + new Vector3(0,2,0);
		// Looks up ChainSaw by name every frame, so that object must exist.
		transform.rotation = GameObject.Find ("ChainSaw").transform.rotation;
	}
}
