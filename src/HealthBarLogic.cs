using UnityEngine;

/// <summary>
/// Keeps a bar above its target and scales it by the health fraction.
/// </summary>
public class HealthBarLogic : MonoBehaviour {

	public GameObject target;
	public Transform lifebar;
	public Vector3 offset;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// target must be set before the first Update, or this throws.
		transform.position = target.transform.position + offset;
	}
	
	public void HPUpdate (float percent)
	{
		// Scales only x; fractions outside 0 to 1 stretch or mirror the bar.
		lifebar.localScale = new Vector3(percent, 1, 1);
	}
}
