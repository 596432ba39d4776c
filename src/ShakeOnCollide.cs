/*
 * Each frame, compares the health fraction with two thresholds and broadcasts Phase1 below 75%,
 * and Phase2 as well below 40%, to this object and its children. Receivers such as the crystal
 * scripts swap materials in response.
 */
using UnityEngine;

public class ShakeOnCollide : MonoBehaviour {

	// Use this for initialization
	private CharacterStatus cs;
	void Start () 
	{
		cs = GetComponent<CharacterStatus>();
	}

	void Restart()
	{
		cs = GetComponent<CharacterStatus>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		float hp_percentage = cs.Hp/cs.MaxHp;
		if(hp_percentage<0.75f)
		{
			// Messages repeat every frame while health stays below a threshold, so receivers must
			// handle being called again.
			BroadcastMessage("Phase1",SendMessageOptions.DontRequireReceiver);
		}
		if(hp_percentage<0.4f)
		{
			BroadcastMessage("Phase2", SendMessageOptions.DontRequireReceiver);
		}
	}

	void KnockBack(Vector3 noUse)
	{

	}
}
