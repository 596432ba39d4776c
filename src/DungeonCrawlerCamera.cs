using UnityEngine;

public class DungeonCrawlerCamera : MonoBehaviour {
    public GameObject target;
    private Vector3 offset;
    public float damping = 1.0f;


	// Use this for initialization
	void Start () {
        // The offset is captured once at start, so the camera keeps its starting distance from the
        // target.
        offset = transform.position - target.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// LateUpdate runs after the target has moved this frame, so the camera does not trail by one
    /// frame.
    /// </summary>
    void LateUpdate()
    {
        Vector3 desired = target.transform.position + offset;
        transform.position = desired;
    }
}
