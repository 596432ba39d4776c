/*
 * Runs the gem inventory: a grid of cloned GridBtn cells, four skill skeletons and the stats they
 * grant the player. Start builds the RowSz × ColSz grid under this transform and fills
 * SocketsStates and ChildGridBtns in parallel, both indexed [row][col]. It then finds the
 * skeletons and, after a short delay, loads the saved game and applies stats. The AddToInventory
 * overloads take a pooled MB_Sprite and parent it to a cell, either one given or the first empty
 * one in row-major order. ChangeSkillUITab drives door animations and button enabling for each
 * tab, and SortInventory empties and refills the grid in sorted order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class InventorySystem : MonoBehaviour 
{
	//for character log repositioning
	public Transform InventoryCoverTrans;
	/// <summary>
	/// Read from the cover's scene position in Start; Update blends between it and InvCoverCloseX.
	/// </summary>
	public float InvCoverOpenX;
	public float InvCoverCloseX = 253f;

	public GameObject GridToClone;
	public GameObject MBToClone;
	
	public bool OffensiveTabOn = true;


	public enum InventoryModes
	{
		GridMode,
		SkillSetMode,
		CombineGemMode,
		ChangeColorMode
	}
	public InventoryModes InvMode;

	public enum SkillUITabs
	{
		SetGemTab,
		SetSkillTab,
		CombineGemTab,
		CloseInventory
	}

	public FadeEffect StatsBarPanelFade;

	public BoxCollider SetGemTabBtn;
	public BoxCollider SetSkillTabBtn;
	public BoxCollider CombineGemTabBtn;

	public List <Skeleton> AllSkeletons = new List<Skeleton>(); // this set copies from the skeleton links 
	
	/// <summary>
	/// A cell must be marked OCCUPIED whenever a gem sprite is parented to it; FindEmptyGrid and
	/// SortInventory trust this list, not the children.
	/// </summary>
	public List<List<GridBtn.SocketState>> SocketsStates = new List<List<GridBtn.SocketState>>(); // this is for the micro battery sockets
	public List<List<GridBtn>> ChildGridBtns = new List<List<GridBtn>>(); // this is for the micro battery sockets
	
	public int RowSz = 5;
	public int ColSz = 5;
	public float RowColOffset = 2;
	public bool GridModeOn = true; // for the   "reset inventory"  button
	
	private List<MBSortData> SorterList = new List<MBSortData>();
	
	/// <summary>
	/// Set in Start, so other objects can only use it after this component has started.
	/// </summary>
	public static InventorySystem instance = null;
	
	private void Start () 
	{
		instance = this;

		DebugUtils.Assert(GridToClone != null, "Need assign grid btn");
		for (int r = 0; r < RowSz; ++r)
		{
			SocketsStates.Add(new List<GridBtn.SocketState>());
			ChildGridBtns.Add(new List<GridBtn>());
			for (int c = 0; c < ColSz; ++ c)
			{
				SocketsStates[r].Add(GridBtn.SocketState.EMPTY);
				GameObject Clone = (GameObject)Instantiate(GridToClone, Vector3.zero, Quaternion.identity);
				DebugUtils.Assert(Clone != null,"Cannot clone");
				// For row 2, column 3 with ColSz 5, the index is 13 and the cell sits at local (6,
				// -4) with RowColOffset 2.
				int gridIndex = r * ColSz + c; // to be handed over to UI tick listener
				Clone.name = GridToClone.name + "_" + gridIndex;
				Clone.transform.parent = transform;
				Clone.transform.localPosition = new Vector3(c * RowColOffset, -r * RowColOffset,0);
				GridBtn CloneBtn = Clone.GetComponent<GridBtn>();
				DebugUtils.Assert(CloneBtn != null,"Cannot get component");
				ChildGridBtns[r].Add(CloneBtn);// to be handed over to socket class
				CloneBtn.SetGridIndex(gridIndex, ColSz);
				CloneBtn.SetGridType(GridBtn.GridBtnType.InventoryGrid);
			}
		}

		// Expects exactly four scene objects named SkillSkeleton_0 to SkillSkeleton_3; the list
		// order matches SkeletonID.
		for (int SkeletonIndex = 0; SkeletonIndex < 4; ++SkeletonIndex)
		{
			GameObject SkeletonObject = GameObject.Find("SkillSkeleton_" + SkeletonIndex);
			DebugUtils.Assert(SkeletonObject != null," Cant find SkillSkeleton_" + SkeletonIndex);
			
			Skeleton TheSkeleton = SkeletonObject.GetComponent<Skeleton>();
			DebugUtils.Assert(TheSkeleton != null," Cant find Skeleton component");
			AllSkeletons.Add(TheSkeleton);
			TheSkeleton.SkeletonID = SkeletonIndex;
		}
		
		GameObject Cover = GameObject.Find("InventoryCover");
		DebugUtils.Assert(Cover != null, "Cant find InventoryCover");
		InventoryCoverTrans = Cover.transform;
		InvCoverOpenX = InventoryCoverTrans.localPosition.x;

		StartCoroutine(Delayed_UpdateStats_AtStart());
	}


	/// <summary>
	/// Start returns before this runs, so Load finds the grid and skeleton list already built.
	/// UpdateStats then applies whatever Load placed.
	/// </summary>
	private IEnumerator Delayed_UpdateStats_AtStart()
	{
		yield return new WaitForSeconds(0.05f);
		// A level starts with the gems saved at the end of the last one.
		SaveLoadGame.GetInstance().Load();
		UpdateStats();
	}

	public void InitInventorySystem()
	{

	}


	public List<Skeleton> GetSkeletons()
	{
		return AllSkeletons;
	}


	private void Update ()
	{
		InventoryInputs();

		// both logs so they appear to blend
		float xPos = InvCoverOpenX + (InvCoverCloseX - InvCoverOpenX) * DoorITweenMaster.instance.GetInventoryCoverFillValue();

		// The fill value blends x linearly: 0 keeps the open x, 1 reaches InvCoverCloseX. With an
		// open x of 53 and fill 0.5, the cover sits at 153.
		InventoryCoverTrans.localPosition = new Vector3(xPos, InventoryCoverTrans.localPosition.y,0);

	}
	
	private void InventoryInputs()
	{

	}

	/// <summary>
	/// Each tab sets its own combination of doors, enabled buttons, stats bar fade and InvMode.
	/// Only the gem tab clears the combine slots.
	/// </summary>
	public void ChangeSkillUITab(SkillUITabs tabType)
	{
		SkillHelp.instance.ShowHelpFor(-1);
		switch(tabType)
		{
			case SkillUITabs.SetGemTab:
				DoorITweenMaster.instance.OpenSkillGridDoor();
				DoorITweenMaster.instance.OpenInventoryCoverDoor();
				DoorITweenMaster.instance.OpenSkillsCoverDoor();

				EnableAllSkeleton(true);
				EnableAllIconBtn(false);
				EnableAllInventory(true);

				StatsBarPanelFade.ChangeFadeStyle(FadeEffect.FadeStyle.FadeIn);

				InvMode = InventoryModes.GridMode;
				SkillGridCover.instance.ClearCombine();
				break;

			case SkillUITabs.SetSkillTab:
				DoorITweenMaster.instance.CloseSkillGridDoor();
				DoorITweenMaster.instance.CloseInventoryCoverDoor();
				DoorITweenMaster.instance.OpenSkillsCoverDoor();

				EnableAllSkeleton(false);
				EnableAllIconBtn(true);
				EnableAllInventory(false);

				StatsBarPanelFade.ChangeFadeStyle(FadeEffect.FadeStyle.FadeOut);

				InvMode = InventoryModes.SkillSetMode;
				break;

			case SkillUITabs.CombineGemTab:
				DoorITweenMaster.instance.OpenInventoryCoverDoor();
				DoorITweenMaster.instance.CloseSkillsCoverDoor();

				EnableAllSkeleton(false);
				EnableAllIconBtn(false);
				EnableAllInventory(true);

				StatsBarPanelFade.ChangeFadeStyle(FadeEffect.FadeStyle.FadeOut);

				InvMode = InventoryModes.CombineGemMode;
				break;
		}
	}

    public int GetSkeletonCount()
    {
        return AllSkeletons.Count;
    }

	/// <summary>
	/// Returns false and changes nothing when the grid is full. Otherwise the gem goes into the
	/// first empty cell in row-major order, and that cell is highlighted.
	/// </summary>
	public bool AddToInventory(MicroBattery.MicroBatteryColour color, MicroBattery.MicroBatteryStatsType stat)
	{
		int r,c;
		bool SpaceAvil = FindEmptyGrid(out r, out c);
		if (SpaceAvil)
		{
			SocketsStates[r][c] = GridBtn.SocketState.OCCUPIED;

			DebugUtils.Assert(MBToClone != null, "Need assign grid btn");
			GameObject Clone = ObjectPool.instance.GetObjectForType("MB_Sprite",false);
			DebugUtils.Assert(Clone != null, "Cannot clone");
			Clone.name = MBToClone.name;
			Clone.transform.parent = ChildGridBtns[r][c].transform;
			Clone.transform.localPosition = new Vector3(0,0,0);
			MicroBattery MB = Clone.GetComponent<MicroBattery>();
			DebugUtils.Assert(MB != null, "Cannot find MB component");
			MB.SetupMicroBattery(color, stat);

			UpdateClone(Clone);

			ChildGridBtns[r][c].HighlightGrid(true);
		}

		return SpaceAvil;
	}

	/// <summary>
	/// Places a gem at a given cell without checking bounds or occupancy and without highlighting.
	/// The caller must pass an empty cell inside the grid.
	/// </summary>
	public void AddToInventory(MicroBattery.MicroBatteryColour color, int hp, int def, int move, int row, int col)
	{
		SocketsStates[row][col] = GridBtn.SocketState.OCCUPIED;
		
		DebugUtils.Assert(MBToClone != null, "Need assign grid btn");
		GameObject Clone = ObjectPool.instance.GetObjectForType("MB_Sprite",false);
		DebugUtils.Assert(Clone != null, "Cannot clone");
		Clone.name = MBToClone.name;
		Clone.transform.parent = ChildGridBtns[row][col].transform;
		Clone.transform.localPosition = new Vector3(0,0,0);
		MicroBattery MB = Clone.GetComponent<MicroBattery>();
		DebugUtils.Assert(MB != null, "Cannot find MB component");
		MB.SetupMicroBattery(color, hp,def,move);
		UpdateClone(Clone);
	}

	/// <summary>
	/// Fills the first empty cell like the other overloads but reports nothing. When the grid is
	/// full, the gem is silently not added.
	/// </summary>
	public void AddToInventory(MicroBattery.MicroBatteryColour color, int hp, int def, int move)
	{
		int r,c;
		bool SpaceAvil = FindEmptyGrid(out r, out c);
		if (SpaceAvil)
		{
			DebugUtils.Assert(MBToClone != null, "Need assign grid btn");
			GameObject Clone = ObjectPool.instance.GetObjectForType("MB_Sprite",false);
			DebugUtils.Assert(Clone != null, "Cannot clone");
			Clone.name = MBToClone.name;
			SocketsStates[r][c] = GridBtn.SocketState.OCCUPIED;
			Clone.transform.parent = ChildGridBtns[r][c].transform;
			Clone.transform.localPosition = new Vector3(0,0,0);
			MicroBattery MB = Clone.GetComponent<MicroBattery>();
			DebugUtils.Assert(MB != null, "Cannot find MB component");
			MB.SetupMicroBattery(color, hp,def,move);
			UpdateClone(Clone);
		}
	}

	/// <summary>
	/// Same placement as the colour-and-stat overload, but the new gem is set up from two existing
	/// gems.
	/// </summary>
	public bool AddToInventory(MicroBattery lhs,MicroBattery rhs)
	{
		int r,c;
		bool SpaceAvil = FindEmptyGrid(out r, out c);
		if (SpaceAvil)
		{

			SocketsStates[r][c] = GridBtn.SocketState.OCCUPIED;
			
			DebugUtils.Assert(MBToClone != null, "Need assign grid btn");
			GameObject Clone = ObjectPool.instance.GetObjectForType("MB_Sprite",false);
			DebugUtils.Assert(Clone != null, "Cannot clone");

			Clone.name = MBToClone.name;
			Clone.transform.parent = ChildGridBtns[r][c].transform;
			Clone.transform.localPosition = new Vector3(0,0,0);
			MicroBattery MB = Clone.GetComponent<MicroBattery>();
			DebugUtils.Assert(MB != null, "Cannot find MB component");
			MB.SetupMicroBattery(lhs,rhs);

			UpdateClone(Clone);

			ChildGridBtns[r][c].HighlightGrid(true);
		}

		return SpaceAvil;
	}

	/// <summary>
	/// Pooled sprites are reparented, so the depth is set and NGUI is told the parent changed.
	/// </summary>
	private void UpdateClone(GameObject clone)
	{
		UISprite MySprite = clone.transform.GetComponent<UISprite>();
		DebugUtils.Assert (MySprite != null," Cant get UISprite");
		MySprite.depth = 131;
		MySprite.ParentHasChanged();
	}

	/// <summary>
	/// Marks the socket in the given skeleton, not in the inventory grid, and parents the gem to
	/// that skeleton's cell.
	/// </summary>
	public void AddToSkeleton(int skeleIndex, MicroBattery.MicroBatteryColour color, int hp, int def, int move, int row, int col)
	{
		AllSkeletons[skeleIndex].SetSocketState(row,col,GridBtn.SocketState.OCCUPIED);

		DebugUtils.Assert(MBToClone != null, "Need assign grid btn");
		GameObject Clone = ObjectPool.instance.GetObjectForType("MB_Sprite",false);
		DebugUtils.Assert(Clone != null, "Cannot clone");
		Clone.name = MBToClone.name;
		Clone.transform.parent = AllSkeletons[skeleIndex].ChildGridBtns[row][col].transform;
		Clone.transform.localPosition = new Vector3(0,0,0);
		MicroBattery MB = Clone.GetComponent<MicroBattery>();
		DebugUtils.Assert(MB != null, "Cannot find MB component");
		MB.SetupMicroBattery(color, hp,def,move);
		
		UISprite MySprite = Clone.transform.GetComponent<UISprite>();
		DebugUtils.Assert (MySprite != null," Cant get UISprite");
		MySprite.depth = 131;
		MySprite.ParentHasChanged();
	}

	/// <summary>
	/// Scans row by row and stops at the first EMPTY cell. When it returns false, r and c have run
	/// past the last row and column and must not be used as indices.
	/// </summary>
	public bool FindEmptyGrid(out int r, out int c)
	{
		c = 0;
		bool avail = false;
		for (r = 0; r < RowSz; ++r)
		{
			for (c = 0; c < ColSz; ++ c)
			{
				if (GetSocketState(r,c) == GridBtn.SocketState.EMPTY)
				{
					avail = true;
					break;
				}
			}
			if (avail)
				break;
		}
		return avail;
	}

	/// <summary>
	/// Same scan as FindEmptyGrid without reporting a position.
	/// </summary>
	public bool HaveSpace()
	{
		for (int r = 0; r < RowSz; ++r)
		{
			for (int c = 0; c < ColSz; ++ c)
			{
				if (GetSocketState(r,c) == GridBtn.SocketState.EMPTY)
				{
					return true;
				}
			}
		}
		return false;
	}


	public MicroBattery.MicroBatteryColour GetSocketColor(int r, int c)
	{
		return ChildGridBtns[r][c].GetMBColor();
	}

	public GridBtn.SocketState GetSocketState(int row, int col)
	{
		return SocketsStates[row][col];
	}
	
	public void SetSocketState(int row, int col,GridBtn.SocketState state)
	{
		SocketsStates[row][col] = state;
	}

	/// <summary>
	/// Sums the stats of all skeletons and turns each sum into a level. If FindLevel gives 3 for HP
	/// and 2 for movement, MaxHp becomes 130 and speed 130.
	/// </summary>
	public void UpdateStats()
	{
		int TotalHP = 0;
		int TotalDef = 0;
		int TotalMove = 0;
		
		foreach(Skeleton TheSkeleton in AllSkeletons)
		{
			int HP, Def, Move;
			TheSkeleton.CountStats(out HP, out Def, out Move);
			TotalHP += HP;
			TotalDef += Def;
			TotalMove += Move;
		}
		
		StatusBar.instance.UpdateStats(TotalHP, TotalDef, TotalMove);
		Globals.PlayerObject.GetComponent<CharacterStatus>().MaxHp = 100 + StatusBar.instance.FindLevel(TotalHP) * 10;
		Globals.PlayerObject.GetComponent<CharacterStatus>().TempDefense = StatusBar.instance.FindLevel(TotalDef);
		WASDController.speed = 120 + StatusBar.instance.FindLevel(TotalMove) * 5;
		HpBar.instance.UpdateMaxHP();
	}
	
	/// <summary>
	/// Only sockets holding a gem have their buttons toggled; empty skeleton sockets are left as
	/// they are.
	/// </summary>
	public void EnableAllSkeleton(bool toEnable)
	{
		foreach (Skeleton TheSkeleton in AllSkeletons)
		{
			TheSkeleton.HelpBtn.EnableCollision(toEnable);

			TheSkeleton.SkillSelectCollider.enabled = toEnable;
			foreach (List<GridBtn> ColGridBtn in TheSkeleton.ChildGridBtns)
			{
				foreach (GridBtn TheGridBtn in ColGridBtn)
				{
					if(TheSkeleton.GetSocketState( TheGridBtn.MyGridRow, TheGridBtn.MyGridCol) != GridBtn.SocketState.EMPTY)
						TheGridBtn.SetButtonEnabled(toEnable);
				}
			}
		}
	}

	/// <summary>
	/// Toggles every inventory cell, empty or not.
	/// </summary>
	public void EnableAllInventory(bool toEnable)
	{
		foreach (List<GridBtn> ColGridBtn in ChildGridBtns)
		{
			foreach (GridBtn TheGridBtn in ColGridBtn)
			{
				TheGridBtn.SetButtonEnabled(toEnable);
			}
		}
	}
	
	public void EnableAllIconBtn(bool toEnable)
	{
		foreach (Skeleton TheSkeleton in AllSkeletons)
			TheSkeleton.IconBtn.SetButtonEnabled(toEnable);
	}
	
	public void SwitchInventoryMode_ToGrid()
	{
	}
	
	public void SwitchInventoryMode_ToSkillSet()
	{
	}
	
	/// <summary>
	/// Flips the flag only; no layout or buttons change here.
	/// </summary>
	public void SwitchInventoryMode()
	{
		GridModeOn = !GridModeOn;
	}

	/// <summary>
	/// Takes every gem out of the grid and re-adds them in the order MBSortData_Comparer gives.
	/// This packs them from the top-left cell.
	/// </summary>
	public void SortInventory()
	{
		SorterList.Clear();
		for (int r = 0; r < RowSz; ++r)
		{
			for (int c = 0; c < ColSz; ++ c)
			{
				if (GetSocketState(r,c) == GridBtn.SocketState.OCCUPIED)
				{
					// Each gem's data is copied before its sprite goes back to the pool, and the
					// cell is freed so the re-add can reuse it.
					MicroBattery battery = ChildGridBtns[r][c].FindMB_Sprite().GetComponent<MicroBattery>();
					SorterList.Add(new MBSortData(battery));
					ObjectPool.instance.PoolObject(battery.gameObject);
					SetSocketState(r,c, GridBtn.SocketState.EMPTY);
				}
			}
		}

		SkillUI.instance.ClearInventory();
		SorterList.Sort(new MBSortData_Comparer());

		// Re-adding uses the first-empty-cell overload, so placement follows list order and no
		// cell is highlighted.
		foreach (MBSortData data in SorterList)
		{
			AddToInventory(data.MB_Color,data.MB_Stats[(int)MicroBattery.MicroBatteryStatsType.HP],
				data.MB_Stats[(int)MicroBattery.MicroBatteryStatsType.DEF],data.MB_Stats[(int)MicroBattery.MicroBatteryStatsType.MOVE_SPD]);
		}
	}
}
