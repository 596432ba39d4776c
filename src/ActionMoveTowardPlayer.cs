/*
 * Turns MainBody toward the player and drives the owner's rigidbody along MainBody's forward axis,
 * ramping speed up to MaxMoveSpd.
 */
using UnityEngine;

public class ActionMoveTowardPlayer : AIAction
{
	GameObject MainBody;//This is just a reference
	float MaxMoveSpd = 1.0f;
	float Acceleration = 10.0f;
	float TurningSpd = 2.5f;

	/// <summary>
	/// Starts at zero and persists across calls, and a clone from CloneSelf restarts at zero.
	/// </summary>
	float CurrMoveSpd;
	public ActionMoveTowardPlayer(GameObject main_body, float move_spd, float turn_spd) 
	{ 
		MainBody = main_body;
		MaxMoveSpd = move_spd;
		TurningSpd = turn_spd;
		m_name = "ActionMoveTowardPlayer"; 
	}

	public override AIAction CloneSelf() { return new ActionMoveTowardPlayer(MainBody, MaxMoveSpd, TurningSpd); }

	public override void DoThis()
	{

		Vector3 vec_dir = Globals.PlayerObject.transform.position - MainBody.transform.position;
		vec_dir.Normalize();
		Quaternion newRot = Quaternion.LookRotation(vec_dir);

		MainBody.transform.rotation = Quaternion.Slerp(MainBody.transform.rotation, newRot, TurningSpd*Time.deltaTime);

		CurrMoveSpd += Acceleration*Time.deltaTime;

	  // With Acceleration 10 and a 0.02 s frame, speed grows 0.2 per call until capped.
	  CurrMoveSpd = CurrMoveSpd > MaxMoveSpd ? MaxMoveSpd : CurrMoveSpd;

		m_GameObject.transform.rigidbody.velocity = MainBody.transform.forward*CurrMoveSpd;
	}
}
