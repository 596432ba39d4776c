using UnityEngine;

public class CrazySpin : MonoBehaviour {
	
	public float RotationSpd	= 70.0f;
	
	public float RotationSpd2 = 30.0f;//choose a value that you like for starting rotation of the object
	
	Vector3 RotateVector = Vector3.zero;
	
	float Xspd;
	float Yspd;
	float Zspd;
	
	int Limit = 100;
	
	void Start () {
	}
	
	void Update () {		
		// New random factors between 0.3 and 1.0 of RotationSpd2 are drawn every frame, so the
		// axis drifts unpredictably.
		Xspd = UnityEngine.Random.Range(0.3f,1.0f) * RotationSpd2;
		Yspd = UnityEngine.Random.Range(0.3f,1.0f) * RotationSpd2;
		Zspd = UnityEngine.Random.Range(0.3f,1.0f) * RotationSpd2;

		RotateVector.x += Xspd * Time.deltaTime;
		RotateVector.y += Yspd * Time.deltaTime;
		RotateVector.z += Zspd * Time.deltaTime;
		// The modulo keeps each axis component under 100.
		RotateVector.x = RotateVector.x % Limit;
		RotateVector.y = RotateVector.y % Limit;
		RotateVector.z = RotateVector.z % Limit;
		
		transform.RotateAround(transform.position, RotateVector, RotationSpd * Time.deltaTime);
	}
}
