using UnityEngine;

public class AddRandomForce : MonoBehaviour {
	
	public float power = 1.0f;
	private float force = 7.5f;
	
	// Use this for initialization
	void Start () {
		force = force * power;
		if (rigidbody){
			// Sideways push is random within plus or minus force; upward is always half force.
			rigidbody.AddForce(new Vector3(Random.Range(-force,force),force/2,Random.Range(-force,force)),ForceMode.Impulse);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
