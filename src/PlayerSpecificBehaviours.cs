using UnityEngine;

/// <summary>
/// Player timers: DashingTime counts down while a dash lasts (traps ignore the player meanwhile),
/// JumpingTime while a room jump starts. Also receives UnfreezePlayer from the freeze trap's tween.
/// </summary>
public class PlayerSpecificBehaviours : MonoBehaviour
{
	public float DashingTime = 0.0f;
	/// <summary>
	/// Held while the dash lasts, so the player's drag does not cut it short.
	/// </summary>
	public Vector3 DashVelocity;
	public static float JumpingTime = 0.0f;

	void Update()
	{
		if (JumpingTime > 0.0f)
			JumpingTime -= Time.deltaTime;

		if (DashingTime > 0.0f)
		{
			rigidbody.velocity = DashVelocity;
			DashingTime -= Time.deltaTime;
			if (DashingTime <= 0.0f)
				EndDash();
		}
	}

	private void EndDash()
	{
		DashingTime = 0.0f;
		Globals.PlayerDashing = false;
		GetComponent<AllFlags>().IsDashing = false;
		rigidbody.velocity = Vector3.zero;
		Globals.DashMarker.SetActive(false);
	}

	/// <summary>
	/// Undoes EnemyFreezeTrap: speed and control back, ice cube hidden, bobbing on again.
	/// </summary>
	void UnfreezePlayer()
	{
		WASDController.SpeedModifier = 1.0f;
		Globals.PlayerHasControl = true;
		Globals.IceCube.SetActive(false);
		GetComponentInChildren<Bobbing>().enabled = true;
	}
}
