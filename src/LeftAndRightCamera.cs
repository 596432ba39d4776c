using UnityEngine;

public class LeftAndRightCamera : MonoBehaviour {
    public GameObject target;
    private Vector3 offset;
    public float damping = 1.0f;

	// Use this for initialization
	void Start () {
        offset = transform.position - target.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void LateUpdate()
    {
        // Only the target's x is followed; y and z come from the starting offset alone.
        Vector3 desired = new Vector3(target.transform.position.x,0,0) + offset;
        transform.position = desired;
    }
}
