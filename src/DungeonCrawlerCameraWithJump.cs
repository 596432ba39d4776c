/*
 * Holds the camera at the offset from its target captured in Start and adds the CameraShake value
 * to the starting pitch every frame. The camera follows the target's position only while
 * Globals.CameraHasControl is set, which leaves other code free to move it meanwhile.
 */
using UnityEngine;

public class DungeonCrawlerCameraWithJump : MonoBehaviour {
    public GameObject target;
    private Vector3 offset;
    public float damping = 1.0f;
    private float DefaultAngleX;

	/// <summary>
	/// GlobalJumpFunction uses this as the jump tween time, in seconds.
	/// </summary>
	public static float SpeedOfJump = 0.75f;


	// Use this for initialization
	void Start () {
        offset = transform.position - target.transform.position;
        DefaultAngleX = transform.eulerAngles.x;
	}
	
	// Update is called once per frame
	void Update () 
    {
        transform.eulerAngles = new Vector3(
            DefaultAngleX + CameraShake.instance.GetShakeValue(),
            transform.eulerAngles.y, transform.eulerAngles.z);
	}

    void FixedUpdate ()
    {
        if(Globals.CameraHasControl)
        {
            Vector3 desired = target.transform.position + offset;
            transform.position = desired;
        }
    }
}
