/*
 * Fills a list with a fixed, repeating pattern of true and false entries whose share of true
 * matches a chosen drop chance.
 */
using UnityEngine;
using System.Collections.Generic;

public class FixedChance
{
	private static int SamplingSize = 3;

	public static void GenerateChance(ChanceToDrop chanceType, List<bool> list)
	{
		switch (chanceType) {
		case ChanceToDrop.OneQuarter:
			GenerateChance(list, 1, 4);
			break;
		case ChanceToDrop.ThreeQuarter:
			GenerateChance(list, 3, 4);
			break;
		case ChanceToDrop.OneThird:
			GenerateChance(list, 1, 3);
			break;
		case ChanceToDrop.TwoThird:
			GenerateChance(list, 2, 3);
			break;
		case ChanceToDrop.FiftyFifty:
			GenerateChance(list, 1, 2);
			break;
		// Always and Never also land here, and add nothing to the list.
		default:
			DebugUtils.Assert("Invalid chancetype" + chanceType);
			break;
		}
	}

	/// <summary>
	/// Appends SamplingSize repeats of the pattern without clearing the list. OneQuarter adds 12
	/// entries: one true followed by three false, three times.
	/// </summary>
	private static void GenerateChance(List<bool> list, int numerator, int denominator)
	{
		for (int i = 0; i < SamplingSize * denominator; ++i) {
			int slot = i % denominator;
			list.Add(slot < numerator);
		}
	}

	public enum ChanceToDrop
	{
		OneQuarter,
		ThreeQuarter,
		OneThird,
		TwoThird,
		FiftyFifty,
		Always,
		Never,
	}
}
