/*
 * Manages one skill's 3x3 grid of GridBtn sockets, tracking each socket as EMPTY, OCCUPIED or
 * INVALID in SocketsStates beside the matching buttons in ChildGridBtns. Start finds the child
 * icon, the parent SkillIconBtn and the help button, builds the grid from LockGridList, and then
 * registers itself with the parent button. Callers flag changes through SkeletonStateHasChanged.
 * The next Update scores the grid by colour with CountColor and passes the counts to the skill
 * system entry at SkeletonID. CountStats sums the stats of batteries in occupied sockets, and
 * ModifyGrid locks or unlocks a socket and refreshes the state that depends on it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Skeleton : MonoBehaviour 
{
    public SkillHelpBtn HelpBtn;
    public SphereCollider SkillSelectCollider;
    public SkillIcon Icon;
    public SkillIconBtn IconBtn;

    public string SkillIconName = "SkillIcon_Invalid";
    public string SkillLabelName = "Invalid";
    /// <summary>
    /// Indexed by grid id (row*3+col) and read for every id from 0 to 8 in InitSkeleton, so it
    /// needs at least nine entries. A true entry marks a locked socket.
    /// </summary>
    public List<bool> LockGridList = new List<bool>();
	
	void Start () 
    {
        Transform trans = transform.FindChild("SkillIcon");
        DebugUtils.Assert(trans != null, "Cannot find Skill Icon Child");
        Icon = trans.GetComponent<SkillIcon>();
        DebugUtils.Assert(Icon != null, "Cannot find SkillIcon Component");

        Transform trans2 = transform.parent;
        DebugUtils.Assert(trans2 != null, "Cannot find Skill Icon Btn Parent");
        IconBtn = trans2.GetComponent<SkillIconBtn>();
        DebugUtils.Assert(IconBtn != null, "Cannot find SkillIconBtn Component");

        DebugUtils.Assert(SkillIconName != "SkillIcon_Invalid", "Need set skill icon name");
        DebugUtils.Assert(SkillLabelName != "Invalid", "Need set skill label name");

        HelpBtn = DebugUtils.FindChild(transform, "HelpButton").GetComponent<SkillHelpBtn>();
        DebugUtils.Assert(HelpBtn != null, "Cannot find SkillHelpButton component");

        DebugUtils.Assert(SkillSelectCollider != null, "Need assign SphereCollider");

        // The grid is built before the parent button is given this skeleton, so ChildGridBtns and
        // SocketsStates are already filled by then.
        InitSkeleton();
        IconBtn.ChildSkeleton = this;
        IconBtn.SetButtonEnabled(false);
	}

    /// <summary>
    /// Set by SkeletonStateHasChanged and cleared in the next Update, so several changes in one
    /// frame lead to a single recount.
    /// </summary>
    public bool SkeletonStateChange = false;

	void Update () 
    {
        UpdateStateChange();
	}

    /// <summary>
    /// Used as an index into the skill system's skills and into SkillHelp. It must be set to a
    /// valid skill index before any state change is processed, because -1 indexes nothing.
    /// </summary>
    public int SkeletonID = -1;

    public List<List<GridBtn.SocketState>> SocketsStates = new List<List<GridBtn.SocketState>>();
    public List<List<GridBtn>> ChildGridBtns = new List<List<GridBtn>>();

	string GridBoxName = "GridButton_";

	/// <summary>
	/// Grid side length. Every loop here and ModifyGrid's index maths assume a square grid of
	/// RowColSz by RowColSz.
	/// </summary>
	static int RowColSz = 3;

    private void InitSkeleton()
    {
        for (int i = 0; i < RowColSz; ++i)
        {
            SocketsStates.Add(new List<GridBtn.SocketState>());
            ChildGridBtns.Add(new List<GridBtn>());
            for (int j = 0; j < RowColSz; ++j)
            {
                SocketsStates[i].Add(GridBtn.SocketState.EMPTY);


                // Children are named by row-major id, so row 1, column 2 is GridButton_5.
                int id = (i * RowColSz) + j;
                Transform t = transform.FindChild(GridBoxName + id);
                DebugUtils.Assert(t != null, " SkeletonChildGrid no. " + id);
                GridBtn g = t.GetComponent<GridBtn>();
                DebugUtils.Assert(g != null, "Cant find GridBtn Component ");
                ChildGridBtns[i].Add(g);
                g.SetGridIndex(id, RowColSz);
                g.SetGridBg(LockGridList[id]);
                // Locked sockets start as INVALID, and the rest start as EMPTY.
                if (LockGridList[id])
                    SocketsStates[i][j] = GridBtn.SocketState.INVALID;

            }
        }

		// Hard coded grid positions
		float spacing = 70;
		// Rows run top to bottom and columns left to right in 70-unit steps, centred on the
		// skeleton. Socket (0,0) sits at (-70, 70) and socket (2,2) at (70, -70).
		float y = spacing;


		for (int i = 0; i < RowColSz; ++i) 
		{
			
			float x = -spacing;
			for (int j = 0; j < RowColSz; ++j) 
			{
				ChildGridBtns [i] [j].transform.localPosition = new Vector3 (x, y, 0);
				x += spacing;
			}
			y -= spacing;

		}
    }

	// Counts the colours in the grid, plus one per row or column of a single colour
	public void CountColor(out int red, out int blue, out int yellow)
	{
		red = 1;
		blue = 1;
		yellow = 1;

		red = 0; blue = 0; yellow = 0;

		// Each occupied socket adds one to its colour. Every highlight is cleared first, so only
		// the complete lines found below stay lit.
		for (int i = 0; i < RowColSz; ++i)
		{
            for (int j = 0; j < RowColSz; ++j)
            {
                ChildGridBtns[i][j].HighlightGrid(false);
                if (SocketsStates[i][j] == GridBtn.SocketState.OCCUPIED)
                {
                    switch (GetSocketColor(i, j))
                    {
                        case MicroBattery.MicroBatteryColour.RED:
                            red += 1;
                            break;
                        case MicroBattery.MicroBatteryColour.BLUE:
                            blue += 1;
                            break;
                        case MicroBattery.MicroBatteryColour.YELLOW:
                            yellow += 1;
                            break;
                        default:
                            break;
                    }
                }
            }
		}

		for (int i = 0; i < RowColSz; ++i)
        {
            // True when the row is broken by an empty, locked or differently coloured slot.
            bool isBroken = false;
            if (SocketsStates[i][0] == GridBtn.SocketState.OCCUPIED)
            {
                for (int j = 1; j < RowColSz; ++j)
                {
                    if (SocketsStates[i][j] != GridBtn.SocketState.OCCUPIED
                    || GetSocketColor(i, j) != GetSocketColor(i, 0) )
                    {
                        isBroken = true;
                        break;
                    }
                }
                // A full single-colour row is highlighted in that colour and adds a bonus of one
                // on top of its three per-socket counts. For example, one full red row alone gives
                // red 4.
                if (!isBroken)
                {
                    for (int j = 0; j < RowColSz; ++j)
                    {
                        ChildGridBtns[i][j].HighlightGrid(GetSocketColor(i, 0));
                    }
                    switch (GetSocketColor(i, 0))
                    {
                        case MicroBattery.MicroBatteryColour.RED:
                            red += 1;
                            break;
                        case MicroBattery.MicroBatteryColour.BLUE:
                            blue += 1;
                            break;
                        case MicroBattery.MicroBatteryColour.YELLOW:
                            yellow += 1;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        

		// Columns are checked the same way with the indices swapped. A socket in both a complete
		// row and a complete column is highlighted twice, and a full red grid gives red 9 + 3 + 3
		// = 15.
		for (int i = 0; i < RowColSz; ++i)
        {
            bool isBroken = false;
            if (SocketsStates[0][i] == GridBtn.SocketState.OCCUPIED)
            {
                for (int j = 1; j < RowColSz; ++j)
                {
                    if (SocketsStates[j][i] != GridBtn.SocketState.OCCUPIED
                    || GetSocketColor(j, i) != GetSocketColor(0, i))
                    {
                        isBroken = true;
                        break;
                    }
                }
                if (!isBroken)
                {
                    for (int j = 0; j < RowColSz; ++j)
                    {
                        ChildGridBtns[j][i].HighlightGrid(GetSocketColor(0, i));
                    }
                    switch (GetSocketColor(0, i))
                    {
                        case MicroBattery.MicroBatteryColour.RED:
                            red += 1;
                            break;
                        case MicroBattery.MicroBatteryColour.BLUE:
                            blue += 1;
                            break;
                        case MicroBattery.MicroBatteryColour.YELLOW:
                            yellow += 1;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

	}

    /// <summary>
    /// Reads the colour from the grid button itself. Callers in this class check that the socket is
    /// OCCUPIED before using it.
    /// </summary>
    public MicroBattery.MicroBatteryColour GetSocketColor(int r, int c)
    {
        return ChildGridBtns[r][c].GetMBColor();
    }

	public static int GetRowColSz()
	{
		return RowColSz;
	}

    public GridBtn.SocketState GetSocketState(int row, int col)
    {
        return SocketsStates[row][col];
    }

    public void SetSocketState(int row, int col, GridBtn.SocketState state)
    {
        SocketsStates[row][col] = state;
    }

    public void SkeletonStateHasChanged()
    {
        SkeletonStateChange = true;
    }

    void UpdateStateChange()
    {
        if (SkeletonStateChange)
        {
            SkeletonStateChange = false;
            
            int red, blue, yellow;
            // CountColor also clears and reapplies the grid highlights, so this recount refreshes
            // the visible line highlights as well.
            CountColor(out red, out blue, out yellow);

            // Recalculate skill 
            Globals.PSkillSystem.skills[SkeletonID].recalculateSkillBonuses(red, blue, yellow);

            // The help panel for this skill is refreshed after the bonuses are recalculated.
            SkillHelp.instance.ShowHelpFor(SkeletonID);
        }
    }

    public void CountStats(out int Hp, out int Def, out int Move)
    {
        // Only occupied sockets count, so empty and locked sockets add nothing to these totals.
        Hp = 0;
        Def = 0;
        Move = 0;
        

        for (int i = 0; i < RowColSz; ++i)
        {
            for (int j = 0; j < RowColSz; ++j)
            {
                if (SocketsStates[i][j] == GridBtn.SocketState.OCCUPIED)
                {
                    // An occupied socket is expected to hold a child carrying a MicroBattery, and
                    // its three stats are added to the totals.
                    Transform t = ChildGridBtns[i][j].FindMB_Sprite();
                    MicroBattery mb = t.GetComponent<MicroBattery>();
                    DebugUtils.Assert(mb != null, " Cannot find component MicroBattery ");

                    Hp += mb.GetStat(MicroBattery.MicroBatteryStatsType.HP);
                    Def += mb.GetStat(MicroBattery.MicroBatteryStatsType.DEF);
                    Move += mb.GetStat(MicroBattery.MicroBatteryStatsType.MOVE_SPD);
                }
            }
        }
    }

    /// Returns true if there are slots available, 
    /// outs the x and y available
    /// 0,0 upper left
    public bool FindEmptyGrid(out int row, out int col)
    {
        // Scans row-major from the top-left, so the first EMPTY socket in reading order is
        // returned. If there is none, row and col stay 0 and false is returned.
        bool found = false;
        row = 0;
        col = 0;
        for (int i = 0; i < RowColSz; ++i)
        {
            for (int j = 0; j < RowColSz; ++j)
            {
                if (GetSocketState(i, j) == GridBtn.SocketState.EMPTY)
                {
                    row = i;
                    col = j;
                    found = true;
                    break;
                }
            }
            if (found)
                break;
        }
        return found;
    }

    // Lock OR Unlock grid in a skeleton 
    public void ModifyGrid(int index, bool unlock)
    {
        // index is the row-major grid id. For example, 7 gives row 2, column 1.
        int row = index / RowColSz;
        int col = index % RowColSz;
        
        ChildGridBtns[row][col].SetGridBg(!unlock);

        if (unlock)
        {
            
            SocketsStates[row][col] = GridBtn.SocketState.EMPTY;
        }
        else
        {
            // Locking an occupied socket returns its battery object to the pool before the socket
            // becomes INVALID.
            if (SocketsStates[row][col] == GridBtn.SocketState.OCCUPIED)
            {
                // remove the mb
                ObjectPool.instance.PoolObject(ChildGridBtns[row][col].FindMB_Sprite().gameObject);
            }

            SocketsStates[row][col] = GridBtn.SocketState.INVALID;
        }

        // This flags the skeleton of the skill currently shown in SkillHelp, which need not be
        // this one. Its recount happens on its next Update.
        if (SkillHelp.instance.ActiveSkillIsValid())
        {
            InventorySystem.instance.AllSkeletons[SkillHelp.instance.Active_Skill].SkeletonStateHasChanged();
        }


        // Update Data about skeletons in inventory
        // Change stats
        Globals.InventorySystem.UpdateStats();
    }
}
