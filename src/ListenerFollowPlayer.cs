using UnityEngine;

public class ListenerFollowPlayer : MonoBehaviour {
	
	public Transform PlayerTransform;
	
	// use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerTransform) {
			transform.position = PlayerTransform.position;
		}
	}
}
