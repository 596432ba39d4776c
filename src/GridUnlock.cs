/*
 * Unlocks extra grid cells on four skeletons in fixed steps. Each level lists one cell index per
 * skeleton, and LvUpSkillGrid applies each level from the current one up to the requested one, in
 * order.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridUnlock : MonoBehaviour
{
	public static GridUnlock Instance = null;

	public int CurrLv = 0;
	private int MaxLv = 0;


	List<List<int>> GridsToUnlock = new List<List<int>>();


	//for skilgridexpand only
	void Start()
	{
		Instance = this;

		// Row n gives the cell unlocked on skeletons 0 to 3 when reaching level n + 1.
		GridsToUnlock.Add(new List<int>());
		GridsToUnlock[0].Add(6);
		GridsToUnlock[0].Add(8); 
		GridsToUnlock[0].Add(4);
		GridsToUnlock[0].Add(5);
		
		GridsToUnlock.Add(new List<int>());
		GridsToUnlock[1].Add(8);
		GridsToUnlock[1].Add(4);
		GridsToUnlock[1].Add(7);
		GridsToUnlock[1].Add(3);
		
		GridsToUnlock.Add(new List<int>());
		GridsToUnlock[2].Add(2);
		GridsToUnlock[2].Add(6);
		GridsToUnlock[2].Add(2);
		GridsToUnlock[2].Add(1);
		
		GridsToUnlock.Add(new List<int>());
		GridsToUnlock[3].Add(0);
		GridsToUnlock[3].Add(2);
		GridsToUnlock[3].Add(3);
		GridsToUnlock[3].Add(7);

		MaxLv = GridsToUnlock.Count;
	}

	public void LvUpSkillGrid(int lv)
	{
		// Levels are applied one at a time, up to the table size. Requesting level 2 from 0
		// applies rows 0 and 1, so skeleton 0 unlocks cells 6 then 8. A level at or below CurrLv
		// does nothing, and so does any call before Start, while MaxLv is still 0.
		while (CurrLv < lv)
		{
			if (CurrLv >= MaxLv)
			{
				break;
			}

			for (int i = 0; i < 4; ++i)
			{
				InventorySystem.instance.AllSkeletons[i].ModifyGrid(GridsToUnlock[CurrLv][i], true);
			}

			++CurrLv;
		}
	}


	void Update()
	{

	}

}
