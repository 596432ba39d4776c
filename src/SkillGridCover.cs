/*
 * Drives the two-slot combine panel. Start caches two socket buttons and four before/after sprite
 * pairs: sockets at 0 and 1, the result at 2 and the create button at 3. Each frame, Update
 * refreshes the socket borders, recomputes the combine preview and slides the panel by the door
 * cover fill. Socket occupancy lives in SocketsStates, which other code sets through
 * SetSocketState. UpdateRecipe reads it to show the result and enable the create button,
 * CreateNewMB consumes a valid pair, and ClearCombine returns batteries to inventory grids. Start
 * must run first, since it fills every list.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillGridCover : MonoBehaviour {

	public static SkillGridCover instance = null;

	/// <summary>
	/// Anchor x offset at cover fill 0. The closed offset is private and never assigned, so it
	/// keeps its default of 0.
	/// </summary>
	private float GridCoverOpenX = -1f;
	private float GridCoverCloseX;
	/// <summary>
	/// Indexed by socket id 0 or 1. Start adds both entries as EMPTY, so any other id, or a call
	/// before Start, is out of range.
	/// </summary>
	public List<GridBtn.SocketState> SocketsStates = new List<GridBtn.SocketState>();
	public List<GridBtn> GridBtns = new List<GridBtn>();
	public BoxCollider CreateBtnCollider;
	public UIAnchor Anchor;

	/// <summary>
	/// Parallel lists: for the element at a given index, the Before sprite is the idle look and the
	/// After sprite is the filled or active look.
	/// </summary>
	public List<UISprite> BeforeSprites = new List<UISprite>();
	public List<UISprite> AfterSprites = new List<UISprite>();
	
	
	/// <summary>
	/// The create button's scale while inactive; NewButtonScale is applied while a reason sprite is
	/// shown.
	/// </summary>
	private Vector3 DefaultButtonScale = new Vector3 (0.8f, 0.16f, 1f);
	private Vector3 NewButtonScale = new Vector3 (0.904f, 0.264f, 1f);
	
	
	
	private ResultMB	Result;
	public UISprite		SpaceBarPrompt;
	
	/// <summary>
	/// Index of the create button pair in both sprite lists; Start sets it to 3, after the two
	/// sockets and the result.
	/// </summary>
	int		CreateBtnIndex;
	// Use this for initialization
	void Start () {
	
		instance = this;
		Anchor = transform.GetComponent<UIAnchor> ();
		DebugUtils.Assert (Anchor != null, "Cant find Anchor");
		// Each socket button is set up as a small combine grid, with an id equal to its index in
		// GridBtns and SocketsStates.
		for(int i = 0; i < 2; ++i)
		{
			SocketsStates.Add(GridBtn.SocketState.EMPTY);
		
			Transform MyTransform = this.transform.FindChild("GridButton_" + i);
			DebugUtils.Assert(MyTransform!= null, " Cant find GridButton_" + i);
			GridBtn GB = MyTransform.GetComponent<GridBtn>();
			DebugUtils.Assert(GB != null,"Cant find GridBtn Component ");
			GridBtns.Add(GB);
			GB.MyGridID = i;
			GB.SetGridBg (false);
			GB.MyGridType = GridBtn.GridBtnType.CombineGrid;
			GB.GridSz = 0.25f;
			GB.transform.localScale = new Vector3 (GB.GridSz, GB.GridSz, 0);
			GB.transform.GetComponent<UIButtonScale> ().UpdateScale();


			BeforeSprites.Add(DebugUtils.FindChild(GB.transform, "GridBorder").GetComponent<UISprite>());
			DebugUtils.Assert(BeforeSprites[BeforeSprites.Count - 1] != null, "Cannot Find UISprite");

			AfterSprites.Add(DebugUtils.FindChild(GB.transform, "CheckedBorder").GetComponent<UISprite>());
			DebugUtils.Assert(AfterSprites[AfterSprites.Count - 1] != null, "Cannot Find UISprite");
		}
		Result = DebugUtils.FindChild (this.transform, "ResultMB").GetComponent<ResultMB> ();
		DebugUtils.Assert (Result != null, "Cannot find Result MB component");

		Transform ResultBG = DebugUtils.FindChild (this.transform, "ResultBG");
		BeforeSprites.Add(DebugUtils.FindChild(ResultBG, "ResultBefore").GetComponent<UISprite>());
		DebugUtils.Assert(BeforeSprites[BeforeSprites.Count - 1] != null, "Cannot Find UISprite");
		
		AfterSprites.Add(DebugUtils.FindChild(ResultBG, "ResultAfter").GetComponent<UISprite>());
		DebugUtils.Assert(AfterSprites[AfterSprites.Count - 1] != null, "Cannot Find UISprite");

		Transform CreateBtn = DebugUtils.FindChild (this.transform, "CreateBtn");

		CreateBtnIndex = BeforeSprites.Count;
		BeforeSprites.Add(DebugUtils.FindChild(CreateBtn, "BG_Before").GetComponent<UISprite>());
		DebugUtils.Assert(BeforeSprites[BeforeSprites.Count - 1] != null, "Cannot Find UISprite");
		
		AfterSprites.Add(DebugUtils.FindChild(CreateBtn, "BG_After").GetComponent<UISprite>());
		DebugUtils.Assert(AfterSprites[AfterSprites.Count - 1] != null, "Cannot Find UISprite");

		CreateBtnCollider = CreateBtn.GetComponent<BoxCollider> ();
		DebugUtils.Assert(CreateBtnCollider != null, "Cannot find Box Collider");

		// Indices 0 to 2 (both sockets and the result) start idle; UpdateRecipe sets the create
		// button pair at 3 every frame.
		for(int i = 0; i < 3; ++i)
		{
			BeforeSprites[i].enabled = true;
			AfterSprites[i].enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		UpdateSprite ();
		UpdateRecipe ();
		float coverFill = DoorITweenMaster.instance.GetSkillsCoverFillValue();
		
		// Linear interpolation: fill 0 gives -1, fill 1 gives GridCoverCloseX (0), and fill 0.5
		// gives -0.5.
		float Currentx = GridCoverOpenX + ((GridCoverCloseX - GridCoverOpenX)*coverFill);
		
		Anchor.relativeOffset = new Vector2 (Currentx, Anchor.relativeOffset.y);
		
	}

	void UpdateRecipe ()
	{
		// Unactive stays true unless both sockets hold a pair that can combine. ShowActiveCreate
		// is cleared whenever both sockets are filled, so a reason sprite chosen below is not
		// overwritten by the UNACTIVE one.
		bool Unactive = true;
		bool ShowActiveCreate = true;
		if (GetSocketState (0) == GridBtn.SocketState.OCCUPIED && GetSocketState (1) == GridBtn.SocketState.OCCUPIED) {
			ShowActiveCreate = false;
			MicroBattery Slot0 = GridBtns [0].FindMB_Sprite ().GetComponent<MicroBattery> ();
			MicroBattery Slot1 = GridBtns [1].FindMB_Sprite ().GetComponent<MicroBattery> ();

			if (CanUpgrade (Slot0, Slot1))  {
				this.SpaceBarPrompt.gameObject.SetActive (true);
				// Preview stats are the sums of both batteries, so HP 10 and 15 gives 25. The
				// level is one above the shared level, so two level-2 batteries preview level 3.
				Result.SetHp (Slot0.GetStat (MicroBattery.MicroBatteryStatsType.HP) + 
					Slot1.GetStat (MicroBattery.MicroBatteryStatsType.HP));
				
				Result.SetDef (Slot0.GetStat (MicroBattery.MicroBatteryStatsType.DEF) + 
					Slot1.GetStat (MicroBattery.MicroBatteryStatsType.DEF));
				
				Result.SetMove (Slot0.GetStat (MicroBattery.MicroBatteryStatsType.MOVE_SPD) + 
					Slot1.GetStat (MicroBattery.MicroBatteryStatsType.MOVE_SPD));
				Result.SetLv (Slot0.GetLevel () + 1);
				
				Result.SetColor (Slot0.ColourType);
				Result.Show ();
				Unactive = false;
			}	
			else
			{
				BeforeSprites[CreateBtnIndex].transform.localScale = NewButtonScale;

				// Together these branches cover every way CanUpgrade can fail: colour and tier
				// both differ, only the colour differs, only the tier differs, or equal tiers are
				// 4 or above.
				if(Slot0.ColourType != Slot1.ColourType && Slot0.GetLevel() != Slot1.GetLevel())
				{
					BeforeSprites[CreateBtnIndex].spriteName = "Create_Microbattery_WrongColour&Tier_Button";

				}
				else if(Slot0.ColourType != Slot1.ColourType)
				{
					BeforeSprites[CreateBtnIndex].spriteName = "Create_Microbattery_WrongColour_Button";
					
				}
				else if(Slot0.GetLevel() != Slot1.GetLevel())
				{
					BeforeSprites[CreateBtnIndex].spriteName = "Create_Microbattery_WrongTier_Button";

				}

				else if(Slot0.GetLevel() == Slot1.GetLevel() && Slot0.GetLevel() >=4)
				{
					BeforeSprites[CreateBtnIndex].spriteName = "Create_Microbattery_MaxTierReached_Button";

				}


			}
		}
		if (Unactive) {
			Result.Hide ();
			this.SpaceBarPrompt.gameObject.SetActive (false);
			Color Temp = SpaceBarPrompt.color; Temp.a = 0;SpaceBarPrompt.color = Temp;

			if(ShowActiveCreate)
			{
				BeforeSprites[CreateBtnIndex].spriteName = "Create_Microbattery_UNACTIVE";
				BeforeSprites[CreateBtnIndex].transform.localScale = DefaultButtonScale;
			}
		}
		// The create button is clickable only while a valid pair is present; CreateNewMB checks
		// the pair again itself.
		CreateBtnCollider.enabled = ! Unactive;
		
		// The result (2) and the create button (3) show their After sprites only while a valid
		// pair is present.
		for(int i = 2 ; i < 4; ++i)
		{
			BeforeSprites[i].enabled = Unactive;
			AfterSprites[i].enabled = !BeforeSprites[i].enabled;
		}
	}

	public void	CreateNewMB()
	{

		if (GetSocketState (0) == GridBtn.SocketState.OCCUPIED && GetSocketState (1) == GridBtn.SocketState.OCCUPIED) {
			MicroBattery Slot0 = GridBtns[0].FindMB_Sprite().GetComponent<MicroBattery>();
			MicroBattery Slot1 = GridBtns[1].FindMB_Sprite().GetComponent<MicroBattery>();
			if(CanUpgrade(Slot0, Slot1))
			{
				// The sockets are emptied and the sprites pooled only if the inventory accepts the
				// pair; otherwise both batteries stay in their sockets.
				if(InventorySystem.instance.AddToInventory(Slot0, Slot1))
				{
					SFX_List.instance.PlayOnce(SFX_List.SFX_Name.Combined, Globals.PlayerObject.transform.position, 1.0f);
					for(int i = 0; i < 2; ++i)
					{
					SocketsStates[i] = GridBtn.SocketState.EMPTY;
					ObjectPool.instance.PoolObject(GridBtns[i].FindMB_Sprite().gameObject);
					}
				}
			}
		}
	}


	void UpdateSprite()
	{

		for(int i = 0; i < 2; ++i)
		{
			// An occupied socket shows its checked border, and an empty one shows the plain
			// border.
			BeforeSprites[i].enabled = (GetSocketState(i) == GridBtn.SocketState.OCCUPIED)?false:true;
			AfterSprites[i].enabled = ! BeforeSprites[i].enabled;
		}
	}
	public bool CanUpgrade (MicroBattery lhs, MicroBattery rhs)
	{

		// Level 4 is the cap, so two same-colour level-4 batteries cannot combine.
		return lhs.ColourType == rhs.ColourType && lhs.GetLevel () == rhs.GetLevel () && lhs.GetLevel() < 4;
	}

	public GridBtn.SocketState GetSocketState(int id)
	{
		return SocketsStates [id];
	}

	public void SetSocketState(int id, GridBtn.SocketState state)
	{

		SocketsStates [id] = state;
	}
	public void ClearCombine()
	{
		int OutIndex;
		int OutID;

		for(int i = 0; i < 2; ++i)
		{
			if(GetSocketState(i) == GridBtn.SocketState.OCCUPIED)
			{
				
				// Each occupied socket takes the next empty inventory grid. If none is free, the
				// battery stays in its socket and the socket stays OCCUPIED.
				if(InventorySystem.instance.FindEmptyGrid(out OutIndex, out OutID))
				{

					Transform MyTransform =  GridBtns[i].FindMB_Sprite();
					// The battery sprite is reparented under the inventory button, and then both
					// socket tables are updated to match the move.
					MyTransform.parent = (InventorySystem.instance.ChildGridBtns[OutIndex][OutID].transform);
					MyTransform.localPosition = Vector3.zero;
					InventorySystem.instance.ChildGridBtns[OutIndex][OutID].UpdateParentPanel();
					InventorySystem.instance.SetSocketState(OutIndex, OutID, GridBtn.SocketState.OCCUPIED);
					
					this.SetSocketState(i, GridBtn.SocketState.EMPTY);
					MyTransform.localPosition = Vector3.zero;
					MyTransform.localScale = new Vector3(0.9f, 0.9f, 0f);
				}
				
			}
		}
	}
}
