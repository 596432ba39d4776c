using UnityEngine;

public class AOE_Slow : MonoBehaviour {

	private float SlowFactor = 0.5f;
	private float EffectDuration = 0.1f;
	
	/// <summary>
	/// Static, so it is shared by every slow zone and one zone's Update can keep the slow alive for
	/// the rest.
	/// </summary>
	private static float SlowTimeLeft = 0;
	
	// Use this for initialization
	void Start () {
	}
	
	void Update () {
			// Player in AOE so set slow factor
		if (SlowTimeLeft > 0.0f) {
			// Counts down from EffectDuration, so the slow ends about 0.1 s after the player
			// leaves.
			SlowTimeLeft -= Time.deltaTime;
			WASDController.SpeedModifierForSlow = SlowFactor;
		}
		else {
			WASDController.SpeedModifierForSlow = 1.0f;
		}
	}
	
	void OnTriggerStay(Collider other) {
		if (other.gameObject.name == "Player") {
			SlowTimeLeft = EffectDuration;
		}
	}
}
