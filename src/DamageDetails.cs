/*
 * Plain data holder: two public, inspector-editable values, StunChance and Damage.
 */
using UnityEngine;

public class DamageDetails : MonoBehaviour {

	public float StunChance;
	public float Damage;
}
