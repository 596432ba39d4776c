/*
 * Copies a MicroBattery's colour, stats and level into plain data, and orders these copies by
 * colour enum value, then by descending level within one colour.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MBSortData
{
	public MicroBattery.MicroBatteryColour MB_Color ;
	public List<int> MB_Stats = new List<int>();
	public int MB_Lv;

	public MBSortData(MicroBattery mb)
	{
		MB_Color = mb.ColourType;
		foreach(int stat in mb.Stats)
		{
			MB_Stats.Add (stat);
		}
		MB_Lv = mb.GetLevel();
	}
}

public class MBSortData_Comparer : Comparer<MBSortData>
{
	public override int Compare(MBSortData lhs, MBSortData rhs)
	{
		// If have the same colour
		if (lhs.MB_Color == rhs.MB_Color)
		{
			// Higher level goes first
			return rhs.MB_Lv - lhs.MB_Lv;
		}
		// Colours sort in enum order: RED, BLUE, YELLOW.
		return (int)lhs.MB_Color - (int)rhs.MB_Color;
	}
}
