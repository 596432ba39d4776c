/*
 * Controls the chainsaw's inner piece. ActivateInner, called from ChainsawScript.UseSkill, opens
 * its animator and switches on ChainsawScript.DamageActivated at the next Update. After 0.5
 * seconds without another activation, CloseInner closes the animator, clears that flag and stops
 * the loop sound. The object follows the player model's position and the player's rotation.
 */
using UnityEngine;

public class ChainsawInnerScript : MonoBehaviour 
{
	Transform InnerPiece;
	public static ChainsawInnerScript instance;

	float TimeBeforeOffline = 0.5f;
	public float offlineTiming = 0.0f; //public

	bool StartActivationTiming = false;

	void Start()
	{
		InnerPiece = transform.FindChild("ChainSaw_InnerPiece");
		DebugUtils.Assert(InnerPiece);
		instance = this;


	}

	void Update()
	{
		if (Globals.PlayerHasDied)
		{
			// After death the piece is parked far out of view, and nothing else in Update runs.
			transform.position = new Vector3(-9999, -9999, 9999);
			return;
		}

		GameObject player = Globals.PlayerObject;

		// The timer advances before the null-player check, so idle time keeps counting without a
		// player.
		offlineTiming += Time.deltaTime;

		if (player == null)
		{return;}

		gameObject.transform.position = Globals.PlayerObjectModel.position;
		gameObject.transform.rotation = player.transform.rotation;

		// Once idle, CloseInner runs every frame, stopping the loop sound again each time.
		if (offlineTiming > TimeBeforeOffline)
		{
			CloseInner();	
		}

		// Setting the damage flag is put off until the first Update after ActivateInner.
		if (StartActivationTiming)
		{
			ChainsawScript.instance.DamageActivated = true;
			StartActivationTiming = false;
		}


	}

	public void ActivateInner()
	{
		offlineTiming = 0.0f;
		InnerPiece.GetComponent<Animator>().SetBool("ToOpen", true);
		InnerPiece.GetComponent<Animator>().SetBool("ToClose", false);
		StartActivationTiming = true;

	}

	public void CloseInner()
	{
		InnerPiece.GetComponent<Animator>().SetBool("ToOpen", false);
		InnerPiece.GetComponent<Animator>().SetBool("ToClose", true);
		ChainsawScript.instance.DamageActivated = false;

		SFXLoopBox.instance.Stop("ChainsawLoop");
	}


}
