using UnityEngine;

/// <summary>
/// Detached from its parent so it keeps a world rotation and floats above the player.
/// </summary>
public class IcecubeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        transform.parent = null;
        transform.localRotation = Quaternion.identity;
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = Globals.PlayerObject.transform.position + (new Vector3(-0.63f, 4.24f, 0.0f));
	}
}
