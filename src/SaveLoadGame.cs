using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Saves the gems of the inventory grid and the four skill grids, each with its colour, stats and
/// cell, one line a gem, and restores them into the same cells. Grid -1 is the inventory.
/// </summary>
public class SaveLoadGame
{
	private static SaveLoadGame instance = null;
	public static SaveLoadGame GetInstance()
	{
		// Created on the first request; later calls return the same object.
		if (instance == null)
		{
			instance = new SaveLoadGame();
		}
		return instance;
	}

	/// <summary>
	/// Set by the Keypad7 cheat: Load restores the shipped cheat record instead of the saved one.
	/// </summary>
	public static bool LoadCheatData = false;

	private List<string> Record = new List<string>();

	private string SavePath
	{
		get { return Path.Combine(Application.persistentDataPath, "SaveGame.txt"); }
	}

	public void Save()
	{
		ClearData();
		InventorySystem inventory = InventorySystem.instance;
		for (int r = 0; r < inventory.RowSz; ++r)
			for (int c = 0; c < inventory.ColSz; ++c)
				if (inventory.GetSocketState(r, c) == GridBtn.SocketState.OCCUPIED)
					AddRecord(-1, r, c, inventory.ChildGridBtns[r][c]);

		foreach (Skeleton skeleton in inventory.AllSkeletons)
			for (int r = 0; r < skeleton.ChildGridBtns.Count; ++r)
				for (int c = 0; c < skeleton.ChildGridBtns[r].Count; ++c)
					if (skeleton.GetSocketState(r, c) == GridBtn.SocketState.OCCUPIED)
						AddRecord(skeleton.SkeletonID, r, c, skeleton.ChildGridBtns[r][c]);

		SaveFile();
	}

	private void AddRecord(int grid, int row, int col, GridBtn cell)
	{
		MicroBattery mb = cell.FindMB_Sprite().GetComponent<MicroBattery>();
		Record.Add(string.Join(" ", grid, row, col, (int)mb.ColourType,
			mb.GetStat(MicroBattery.MicroBatteryStatsType.HP),
			mb.GetStat(MicroBattery.MicroBatteryStatsType.DEF),
			mb.GetStat(MicroBattery.MicroBatteryStatsType.MOVE_SPD)));
	}

	/// <summary>
	/// Saves when a level is cleared, so the next level starts with these gems.
	/// </summary>
	public void CheckPointSave()
	{
		Save();
	}

	public void SaveFile()
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(SavePath, Record);
	}

	public void ClearData()
	{
		Record.Clear();
	}

	/// <summary>
	/// Empties the grids and puts back every saved gem (or the cheat record's) in its cell.
	/// </summary>
	public void Load()
	{
		string[] lines;
		if (LoadCheatData)
			lines = ((TextAsset)Resources.Load("SaveData/CheatData")).text.Split('\n');
		else
			lines = File.Exists(SavePath) ? File.ReadAllLines(SavePath) : new string[0];

		SkillUI.instance.ClearInventoryNSkeletons();
		foreach (string line in lines)
		{
			string[] f = line.Trim().Split(' ');
			if (f.Length < 7)
				continue;
			int grid = int.Parse(f[0]), row = int.Parse(f[1]), col = int.Parse(f[2]);
			MicroBattery.MicroBatteryColour colour = (MicroBattery.MicroBatteryColour)int.Parse(f[3]);
			int hp = int.Parse(f[4]), def = int.Parse(f[5]), move = int.Parse(f[6]);
			if (grid < 0)
				InventorySystem.instance.AddToInventory(colour, hp, def, move, row, col);
			else
				InventorySystem.instance.AddToSkeleton(grid, colour, hp, def, move, row, col);
		}

		foreach (Skeleton skeleton in InventorySystem.instance.AllSkeletons)
			skeleton.SkeletonStateHasChanged();
		InventorySystem.instance.UpdateStats();
	}
}
