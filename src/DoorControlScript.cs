using UnityEngine;

/// <summary>
/// Holds a reference to a door object; this class does not act on it.
/// </summary>
public class DoorControlScript : MonoBehaviour {

	public GameObject DoorObject;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
