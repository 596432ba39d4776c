using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drops gem loot on defeat using pooled outcome lists per chance level instead of independent
/// rolls.
/// </summary>
public class IGotMicroBattery : MonoBehaviour 
{
	System.Random RandomGenerator = new System.Random();

	public FixedChance.ChanceToDrop DropMicroBatteryChance = FixedChance.ChanceToDrop.Never;
	public int NumberToDrop = 1;
	public bool ReRollChance = true; // for each dropped micro battery, change the chance

	/// <summary>
	/// Static, so every dropper shares the same bag of outcomes for each chance level.
	/// </summary>
	static List<List<bool>> DropChanceList = new List<List<bool>>(); // use up all resources before regenerating
	void Start () 
	{
		// The first instance adds a list for each of the five chance levels that draw from a bag.
		for (int i = DropChanceList.Count; i < 5; ++i)
		{
			DropChanceList.Add(new List<bool>());
		}
	}

	private bool ToDropLoot()
	{
		if (DropMicroBatteryChance == FixedChance.ChanceToDrop.Always)
		{
			return true;
		}
		else if (DropMicroBatteryChance == FixedChance.ChanceToDrop.Never)
		{
			return false;
		}
		else
		{
			// get the approriate list
			int Index = (int)DropMicroBatteryChance;
			List<bool> Temp = DropChanceList[Index];
			if (Temp.Count == 0) // no more items to pop, regenerate
			{
				FixedChance.GenerateChance(DropMicroBatteryChance, Temp);
			}

			// Drawing without replacement means every outcome in a generated set is used before a
			// new set is made.
			int RandomIndex = RandomGenerator.Next(0, Temp.Count);
			bool DecideToDrop = Temp[RandomIndex];
			Temp.RemoveAt(RandomIndex); // remove from the list so no duplicates
			return DecideToDrop;

		}
	}

	public void DropLoot()
	{
		int Drop = NumberToDrop;
		if (NumberToDrop > 0) // Impossible drop is not supported for now
		{
			bool DecideToDrop = ToDropLoot();
			for (int i = 0; i < NumberToDrop ; ++i)
			{
				if (DecideToDrop == true) // only drop when the conditions for dropping is met
				{
					float Radius = 1.5f;
					//dropping offsets
					Vector3 Offset = Vector3.zero;
					// Several drops spread evenly on a circle of radius 1.5; for example 4 drops
					// sit 90 degrees apart.
					if (Drop > 1) // more than one, equal distance
					{
						float RotatePerLoot = 360.0f / (float)Drop;
						float fAngle = Mathf.Deg2Rad * RotatePerLoot * (float)i;
						Offset = new Vector3(Mathf.Cos(fAngle), 0, Mathf.Sin(fAngle)) * Radius;
					}

					// else drop directly
					GameObject NewDrop = ObjectPool.instance.GetObjectForType
						("MicroBatteryLoot",false);
					DebugUtils.Assert(NewDrop != null,"Cannot Get MicroBatteryLoot from object pool");
					Vector3 NewPosition = transform.position + Offset;
					// Loot is set to height 2, the same height LootDrop floats around and clamps
					// to.
					NewPosition.y = 2;
					NewDrop.transform.position = NewPosition;
				}

				// With a re-roll each further item draws its own outcome; without it, one draw
				// decides all items.
				if (ReRollChance && i + 1 < NumberToDrop)
				{
					DecideToDrop = ToDropLoot();
				}
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{

	}
}
