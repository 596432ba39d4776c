using UnityEngine;

public class AOE_SafeZone : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Each frame counts down the 0.1 s window that OnTriggerStay refreshes, shared by every safe
	/// zone as the flag is; once it runs out the player is no longer marked safe.
	/// </summary>
	void Update () {
		Timer -= Time.deltaTime;
		
		if (Timer <= 0.0f) {
			Globals.PlayerObject.GetComponent<CharacterStatus>().ImSafe = false;
		}
	}
	
	private static float Timer = 0.0f; 			// Coundown 
	
	void OnTriggerStay(Collider other) {
		if (other.gameObject.name == "Player") {
			Timer = 0.1f;
			other.gameObject.GetComponent<CharacterStatus>().ImSafe = true;
		}
	}
}
