using UnityEngine;

/// <summary>
/// Moves the player with W, A, S and D while Globals.PlayerHasControl. The push is an acceleration of
/// speed times the three modifiers; the rigidbody's drag sets the top speed, so knock-backs still
/// carry the player.
/// </summary>
public class WASDController : MonoBehaviour
{
	/// <summary>
	/// Set by InventorySystem to 120 plus 5 per move-stat level.
	/// </summary>
	public static float speed = 120.0f;
	/// <summary>
	/// Freeze traps set this to 0.01.
	/// </summary>
	public static float SpeedModifier = 1.0f;
	public static float SpeedModifierForSlow = 1.0f;
	/// <summary>
	/// 0 while a narrative prompt holds the player.
	/// </summary>
	public static float SpeedModifierForMsgPrompt = 1.0f;

	void FixedUpdate()
	{
		if (!Globals.PlayerHasControl)
			return;

		Vector3 dir = Vector3.zero;
		if (Input.GetKey(KeyCode.W)) dir.z += 1;
		if (Input.GetKey(KeyCode.S)) dir.z -= 1;
		if (Input.GetKey(KeyCode.D)) dir.x += 1;
		if (Input.GetKey(KeyCode.A)) dir.x -= 1;
		if (dir == Vector3.zero)
			return;

		dir.Normalize();
		rigidbody.AddForce(dir * speed * SpeedModifier * SpeedModifierForSlow * SpeedModifierForMsgPrompt, ForceMode.Acceleration);
		Globals.PlayerObjectModel.rotation = Quaternion.LookRotation(dir);
	}
}
