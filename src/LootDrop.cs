using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Dropped gem that floats in place, then flies toward the player while shrinking once picked up.
/// It returns itself to the pool after its lifetime ends.
/// </summary>
public class LootDrop : MonoBehaviour
{
	public BoxCollider BCollider;

	private Vector3 vel = Vector3.zero;

	public bool Chasing = false;
	public bool PickedUp = false;
	private Vector3 UpVel = new Vector3(0,1,0); // for that brief upward motion when you get hit
	private float ChaseSpd = 0;
	private float ChaseSpdAccel = 0;
	private float ChaseSpdAccelTime = 0.8f;
	private float LowestY = 2;
	private float MaxChaseSpd = 40;

	private float PickedUpPlayTime = 0.3f;
	public float ChaseRatio = 0;
	private float ChaseRatioIncRate = 0.5f;
	
	private float DefaultScale;

	public float PickUpSize = 5;
	public float ChaseSize = 2;

	private float FloatingAngle = 0f;

	private float BaseLifeTime = 60f;
	private float LifeTime = 0f;
	
	private void Awake()
	{
		BCollider = transform.GetComponent<BoxCollider>();
		DebugUtils.Assert(BCollider != null, " Cannot Find BoxCollider");
		DefaultScale = transform.localScale.x;
		FloatingAngle = 0;
	}


	private void Start () 
	{
		// Reaches MaxChaseSpd in ChaseSpdAccelTime; 40 / 0.8 gives 50 units per second squared.
		ChaseSpdAccel = MaxChaseSpd/ChaseSpdAccelTime;
	}

	/// <summary>
	/// Resets pooled state, including lifetime; until it runs, LifeTime is 0 and the first Update
	/// returns the object to the pool.
	/// </summary>
	private void Restart()
	{
		BCollider.size = new Vector3(PickUpSize,PickUpSize,PickUpSize);
		Chasing = false;
		PickedUp = false;
		ChaseSpd = 0;
		ChaseRatio = 0;
		vel = Vector3.zero;
		transform.localScale = new Vector3(DefaultScale,DefaultScale,DefaultScale);
		LifeTime = BaseLifeTime;
	}

	private void Update () 
	{
		// to look floating, rise a portion of the time
		if(PickedUp)
			ChaseSpd += ChaseSpdAccel * Time.deltaTime;
		else
		{
			FloatingAngle += 2 * Time.deltaTime;
			// Bobs around y = 2 with an amplitude of about 0.67.
			transform.position = new Vector3(transform.position.x, 2 + Mathf.Sin(FloatingAngle) / 1.5f, transform.position.z);
		}

		LifeTime -= Time.deltaTime;
		// The rest of Update still runs on the frame the object is pooled.
		if (LifeTime <= 0)
			ObjectPool.instance.PoolObject(gameObject);

		if (Chasing)
			ChasePlayer();
		
		// ChaseSpd stays 0 until pickup, so the drop does not travel while floating.
		transform.localPosition += (ChaseSpd * vel * Time.deltaTime);
		if(transform.localPosition.y < LowestY)
		{
			Vector3 newPosition = transform.localPosition;
			newPosition.Set(transform.localPosition.x,LowestY,transform.localPosition.z);
			transform.localPosition = newPosition;
		}
	}

	// smoothed ratio, for a stable acceleration to tonward the player. Shrink to give feedback that it is "accelerating" and bind in size proportional to the player's hpbar
	void ChasePlayer()
	{
		ChaseRatio += ChaseRatioIncRate * Time.deltaTime;
		// Capped at 1, so after 2 seconds the drop has shrunk to zero size.
		ChaseRatio = ChaseRatio > 1f? 1f : ChaseRatio;

		float Scale = (1f - ChaseRatio) * DefaultScale;
		transform.localScale = new Vector3(Scale,Scale,Scale);

		Vector3 TargetVel = Globals.PlayerObject.transform.position - transform.position;
		TargetVel = TargetVel.normalized;  // Mine the direction from this to the player

		vel = vel.normalized;
		// Blends half toward the player and half the previous heading each frame, which makes the
		// turn gradual.
		vel = ChaseRatioIncRate * TargetVel + (1-ChaseRatioIncRate) * vel;
	}
	

	public IEnumerator PlayPickUp()
	{
		vel = UpVel;
		// A smaller trigger during the chase so the drop has to get closer before it touches
		// something.
		BCollider.size = new Vector3(ChaseSize,ChaseSize,ChaseSize);

		yield return new WaitForSeconds(PickedUpPlayTime); 

		Chasing = true;
	}

	// A touch picks the drop up while the inventory has room; once its smaller trigger reaches
	// the player it becomes a gem. Otherwise it stays, to be tried again on the next touch.
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name != "Player")
			return;
		if (!PickedUp && InventorySystem.instance.HaveSpace())
		{
			PickedUp = true;
			StartCoroutine(PlayPickUp());
			SFX_List.instance.PlayOnce(SFX_List.SFX_Name.PickUp, transform.position, 1.0f);
		}
		else if (PickedUp && CreateLootMB())
			ObjectPool.instance.PoolObject(gameObject);
	}

	static bool CreateLootMB()
	{
		return InventorySystem.instance.AddToInventory((MicroBattery.MicroBatteryColour)Random.Range(0, 3),
			(MicroBattery.MicroBatteryStatsType)Random.Range(0, (int)MicroBattery.MicroBatteryStatsType.NUM_OF_STAT));
	}

}
