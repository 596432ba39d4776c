using UnityEngine;

public class Spinning : MonoBehaviour {

	public enum Axis {
		X, Y, Z
	}
	
	public float RotationSpd		= 30;
	public Axis AxisToRotate		= Axis.Y;
	public bool CounterClockwise	= true;
	
	
	// skewdness SFX
	float EndAngle;
	float SpinTimer;
	bool FixedSpinning;
	// The angles last set.
	Vector3 Angles;
	
	void Start () {
		Angles = transform.eulerAngles;
	}
	
	void Update () {
		UpdateSpin();
		
		CheckForSpinFromToEnd();
	}
	
	/// <summary>
	/// The angle is added to the angles last set, not read back from eulerAngles, which gives an x
	/// past 90 as 180-x with y and z turned by 180.
	/// </summary>
	void UpdateSpin() {
		float x = Angles.x;
		float y = Angles.y;
		float z = Angles.z;
		
		float spd = RotationSpd * Time.deltaTime;
		spd = (CounterClockwise) ? spd : -spd;
		switch(AxisToRotate) {
		case Axis.X:
			x += spd;
			break;
		case Axis.Y:
			y  += spd;
			break;
		case Axis.Z:
			z += spd;
			break;
		}
		transform.eulerAngles = Angles = new Vector3(x, y, z);
	}
	
	/// <summary>
	/// When a timed spin ends, it snaps to the exact end angle and disables the component, so drift
	/// from frame steps doesn't build up.
	/// </summary>
	void CheckForSpinFromToEnd() {
		SpinTimer -= Time.deltaTime;
		if (FixedSpinning && SpinTimer <= 0.0f) {
			transform.eulerAngles = Angles = GetEulerAngleVecBasedOnAxis(EndAngle);
			enabled = false;				// skewdness SFX
		}
	}
	
	// skewdness SFX
	public void SpinFromTo(float start_angle, float end_angle) {
		transform.eulerAngles = Angles = GetEulerAngleVecBasedOnAxis(start_angle);
		// The time is the angle span over the speed. For example, 90 degrees at 30 per second
		// takes 3 s. The sign of the spin still comes from CounterClockwise, not from the two
		// angles.
		SpinTimer = Mathf.Abs((start_angle - end_angle) / RotationSpd);
		EndAngle = end_angle;
		enabled = true;
		FixedSpinning = true;
	}
	
	private Vector3 GetEulerAngleVecBasedOnAxis(float angle) {
		Vector3 vec = Angles;
		switch(AxisToRotate) {
		case Axis.X:
			vec.x = angle;
			break;
		case Axis.Y:
			vec.y = angle;
			break;
		case Axis.Z:
			vec.z = angle;
			break;
		}
		return vec;
	}
}
