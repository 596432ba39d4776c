/*
 * A one-shot launcher. SpawnSkill takes a pooled "Bullet", sets its position, its horizontal
 * velocity toward the target and its damage from the player's TempAttack, then destroys this
 * spawner object.
 */
using UnityEngine;

public class PacketBurstSpawnerScript : MonoBehaviour 
{

	void Start()
	{

	}

	void Update()
	{

	}

	public void SpawnSkill(Vector3 pos, Vector3 lookAtPosition)
	{
		GameObject go;
		go = ObjectPool.instance.GetObjectForType("Bullet", false); 



		go.transform.position = pos;

		// The direction is taken from the player's position, not from pos.
		Vector3 dir = lookAtPosition - Globals.PlayerObject.transform.position;
		dir.y = 0.0f;
		dir = dir.normalized;


		//velocity is buffed with blue cube ants
		go.GetComponent<Rigidbody>().velocity = dir * (Globals.GameVariables.PacketBurstProjectileSpeed + (Globals.GameVariables.PacketBurstBlueCube+ 1) * Globals.GameVariables.PacketBurstBlueCubeBonus);
		
		DamageDetails dd = go.GetComponent<DamageDetails>();
		dd.Damage = Globals.PlayerObject.GetComponent<CharacterStatus>().TempAttack;

		
		Object.Destroy(gameObject);
	}

}
