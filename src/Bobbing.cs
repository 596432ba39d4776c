using UnityEngine;

/// <summary>
/// Moves only the local Y by Sin(progress)*BobMagnitude around the Y cached in Start, leaving X and
/// Z untouched.
/// </summary>
public class Bobbing : MonoBehaviour 
{
	// Rately control the up & down
	public float BobMagnitude		= 0.5f;
	public float BobSpeed			= 2.0f;
	
	private float BobProgress		= 0.0f;
	
	// Caching the default value.
	private float	DefaultY		= 0.0f;
	
	// Use this for initialization
	void Start () 
	{
		// Caching the y position. 
		DefaultY = this.transform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// S = A*sin(w*t + p) + c
		BobProgress += BobSpeed * Time.deltaTime;
		
		// Adding the sine value to the default Y position.  
		this.transform.localPosition = new Vector3(this.transform.localPosition.x, DefaultY + Mathf.Sin(BobProgress) * BobMagnitude, this.transform.localPosition.z);
	}
}
