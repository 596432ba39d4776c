/*
 * One slot of the battery grids used by the inventory, the skeleton skill grids and the combine
 * cover; the slot's container component sits on its parent object. A slot holds its battery as a
 * child named MB_Sprite. A click lifts that child onto the shared draggable panel and registers it
 * as SkillUI's selected battery. A LeftShift click instead moves it straight to the first free
 * slot elsewhere. The release handler runs on the slot the battery came from: it checks the slot
 * under the pointer, then drops the battery there, swaps it with that slot's battery, or puts it
 * back. Socket states on the containers follow each move.
 */
using UnityEngine;

public class GridBtn : MonoBehaviour {
	//set by InventoryBtma
	public GridBtnType MyGridType;
	/// <summary>
	/// SetGridIndex derives row and column from this linear ID, and -1 marks a slot not yet
	/// indexed. Inventory and skeleton slots are addressed by row and column, combine slots by ID.
	/// </summary>
	public int MyGridID = -1;
	public int MyGridRow = -1;
	public int MyGridCol = -1;
	
	/// <summary>
	/// Side length the slot is scaled to. DragSz is the scale a lifted battery gets on the
	/// draggable panel.
	/// </summary>
	public float GridSz = 64.0f;
	public float DragSz = 32.0f;

	public Transform DraggablePanel;
	public GameObject ParentObj;

	public UISprite Highlight;
	private Glowing HighlightGlow;

	private UISprite HoverHighlight;
	/// <summary>
	/// Seconds the hover highlight stays on. HoverHighlightGrid resets it to 0.05, so the highlight
	/// goes away unless it is renewed almost every frame.
	/// </summary>
	private float HoverHighlight_Timer;

	private UISprite GridBgUISprite;
	/// <summary>
	/// True for usable slots, which keep full size and may fade their background. SetGridBg(true)
	/// clears it for locked slots.
	/// </summary>
	private bool HideGridBG = true;
	private float GridBgFadeOutRate = 2.0f;
	private float GridBgScaleOutRate = 2.0f;
	private float GridBgWhiteOutRate = 2.0f;

	void Awake()
	{

	}

	// Use this for initialization
	void Start () {
		// Looked up by exact object name; a lifted battery is reparented here while it is dragged.
		GameObject panel = GameObject.Find("DraggablePanel");
		DebugUtils.Assert(panel != null, "Cant find DraggablePanel");
		DraggablePanel = panel.transform;

		// The socket bookkeeping lives on the parent: InventorySystem, Skeleton or SkillGridCover,
		// depending on MyGridType.
		ParentObj = transform.parent.gameObject;
		DebugUtils.Assert(ParentObj != null, "Grid cant find parent");

		transform.localScale = new Vector3(GridSz, GridSz, 0.0f);
		transform.GetComponent<UIButtonScale>().UpdateScale();

		Highlight = DebugUtils.FindChild(transform, "GridHighlight").GetComponent<UISprite>();
		DebugUtils.Assert(Highlight != null, "Cannot find UISprite");
		// The highlight is 15% larger than the slot, so it shows as a border around it.
		const float scaleFactor = 1.15f;
		Highlight.transform.localScale = new Vector3(scaleFactor, scaleFactor, 1.0f);
		Highlight.transform.localPosition = Vector3.zero;
		HighlightGlow = DebugUtils.FindChild(transform, "GridHighlight").GetComponent<Glowing>();
		DebugUtils.Assert(HighlightGlow != null, "Cannot find Glowing");

		HoverHighlight = DebugUtils.FindChild(transform, "GridHoverHighlight").GetComponent<UISprite>();
		DebugUtils.Assert(HoverHighlight != null, "Cannot find UISprite");
		const float scaleFactorHover = 1.15f;
		HoverHighlight.transform.localScale = new Vector3(scaleFactorHover, scaleFactorHover, 1.0f);
		HoverHighlight.transform.localPosition = Vector3.zero;
		// Depths layer the slot: shadow 128, seated battery 131, hover highlight 133. A combine
		// battery (502) and a dragged battery (705) draw above all of them.
		HoverHighlight.depth = 133;

		UISprite gridDepth = DebugUtils.FindChild(transform, "GridDepth").GetComponent<UISprite>();
		DebugUtils.Assert(gridDepth != null, "Cannot find UISprite");
		const float gridDepthScaleFactor = 0.95f;
		gridDepth.transform.localScale = new Vector3(gridDepthScaleFactor, gridDepthScaleFactor, 1.0f);
		gridDepth.transform.localPosition = Vector3.zero;
		// Black at about 27% opacity (70 of 255).
		gridDepth.color = new Color(0.0f, 0.0f, 0.0f, 70.0f/255.0f);
		gridDepth.depth = 128;
	}
	
	// Update is called once per frame
	void Update () {
		// Counts down the hover timer and hides the highlight once it runs out.
		if (HoverHighlight.enabled) {
			HoverHighlight_Timer -= Time.deltaTime;
			if (HoverHighlight_Timer <= 0) {
				HoverHighlight.enabled = false;
			}
		}

		// Once SkillUI asks for it and no upgrade flash is showing, unlocked slots fade their
		// background. Each second, alpha falls by 2, the equal grey channels rise by 2 and the
		// scale grows by 2. A fully opaque background is gone in half a second.
		if (HideGridBG && !SkillUI.instance.ShowFlashInUpgrade && SkillUI.instance.GridBGFadeOut) {
			Color newColor = GetGridBG().color;
			newColor.a -= GridBgFadeOutRate * Time.deltaTime;
			newColor.g += GridBgWhiteOutRate * Time.deltaTime;
			newColor.r = newColor.b = newColor.g;
			GetGridBG().color = newColor;
			float scaleFactor = GetGridBG().transform.localScale.x;
			scaleFactor += GridBgScaleOutRate * Time.deltaTime;
			GetGridBG().transform.localScale = new Vector3(scaleFactor, scaleFactor, 0.0f);
		}

		// Locked slots are drawn smaller: 64 * 0.825 = 52.8 with the default size. This runs every
		// frame, so any other scale set on the slot is overwritten.
		float newGridSz = HideGridBG ? GridSz : GridSz * 0.825f;
		transform.localScale = new Vector3(newGridSz, newGridSz, 1.0f);
	}

	//called by collider manager
	void BtnOnClick()
	{
		// Clicks are ignored while a battery is being dragged, so a second one cannot be picked
		// up.
		if (SkillUI.instance.NothingSelected())
		{
			if (MyGridType == GridBtnType.InventoryGrid)
			{
				//InventoryGrid
				if (InventorySystem.instance.GetSocketState(MyGridRow, MyGridCol) == SocketState.OCCUPIED) {
					Transform tmp = FindMB_Sprite();
					
					// Shift-click skips dragging and moves the battery directly. If no destination
					// is free, the battery stays put.
					if (Input.GetKey(KeyCode.LeftShift) == true) {

						if (InventorySystem.instance.InvMode == InventorySystem.InventoryModes.GridMode) {
							int row, col;
							// The target is the first empty slot on the active skill's skeleton.
							// That slot is marked occupied and takes the battery, the skeleton and
							// stats are refreshed, and only then is this inventory slot freed.
							if (SkillHelp.instance.ActiveSkillIsValid() && InventorySystem.instance.AllSkeletons[SkillHelp.instance.Active_Skill].FindEmptyGrid(out row, out col)) {
								//shift alt check for autoplace
								InventorySystem.instance.AllSkeletons[SkillHelp.instance.Active_Skill].SetSocketState(row, col, SocketState.OCCUPIED);
								tmp.parent = InventorySystem.instance.AllSkeletons[SkillHelp.instance.Active_Skill].ChildGridBtns[row][col].transform;
								InventorySystem.instance.AllSkeletons[SkillHelp.instance.Active_Skill].SkeletonStateHasChanged();
								Globals.InventorySystem.UpdateStats();
								InventorySystem.instance.AllSkeletons[SkillHelp.instance.Active_Skill].ChildGridBtns[row][col].UpdateParentPanel();
								InventorySystem.instance.SetSocketState(MyGridRow, MyGridCol, SocketState.EMPTY);
								tmp.localPosition = Vector3.zero;
								tmp.localScale = new Vector3(0.9f, 0.9f, 0.0f);
							}
						} else if (InventorySystem.instance.InvMode == InventorySystem.InventoryModes.CombineGemMode) {
							// In combine mode the battery goes to the first empty cover slot,
							// checking 0 before 1.
							for (int i = 0; i < 2; ++i) {
								if (SkillGridCover.instance.GetSocketState(i) == SocketState.EMPTY) {
									tmp.parent = SkillGridCover.instance.GridBtns[i].transform;
									SkillGridCover.instance.SetSocketState(i, SocketState.OCCUPIED);
									InventorySystem.instance.SetSocketState(MyGridRow, MyGridCol, SocketState.EMPTY);
									SkillGridCover.instance.GridBtns[i].UpdateParentPanel();
									tmp.localPosition = Vector3.zero;
									tmp.localScale = new Vector3(0.9f, 0.9f, 0.0f);
									break;
								}
							}
						}

					} else {
						// Plain click: the slot is marked empty at once. It is only marked
						// occupied again if the release calls PutBackToSelf.
						InventorySystem.instance.SetSocketState(MyGridRow, MyGridCol, SocketState.EMPTY);
						
						ChangeToDraggable(tmp);

						//assign mb
						SkillUI.instance.SetSelectedMB(tmp.gameObject);
					}
				}
			}
			else if (MyGridType == GridBtnType.SkeletonGrid)
			{
				//SkeletonGrid
				Skeleton skeleton = ParentObj.GetComponent<Skeleton>();
				DebugUtils.Assert(skeleton != null, "Cant Get skele");
				
				if (skeleton.GetSocketState(MyGridRow, MyGridCol) == SocketState.OCCUPIED) {
					Transform tmp = FindMB_Sprite();
					
					if (Input.GetKey(KeyCode.LeftShift) == true) {
						//shift alt check for autoplace
						int row, col;
						// Moves the battery to the first free inventory slot and empties this
						// skeleton slot. The skeleton, stats and skill help are then refreshed,
						// because the skeleton's contents changed.
						if (InventorySystem.instance.FindEmptyGrid(out row, out col)) {
							tmp.parent = InventorySystem.instance.ChildGridBtns[row][col].transform;
							tmp.localPosition = Vector3.zero;
							InventorySystem.instance.ChildGridBtns[row][col].UpdateParentPanel();
							InventorySystem.instance.SetSocketState(row, col, SocketState.OCCUPIED);

							skeleton.SetSocketState(MyGridRow, MyGridCol, SocketState.EMPTY);
							tmp.localPosition = Vector3.zero;
							tmp.localScale = new Vector3(0.9f, 0.9f, 0.0f);
							skeleton.SetSocketState(MyGridRow, MyGridCol, SocketState.EMPTY);
							skeleton.SkeletonStateHasChanged();
							Globals.InventorySystem.UpdateStats();
							SkillHelp.instance.ShowHelpFor(skeleton.SkeletonID); //show skill help if needed
						}
					} else {
						skeleton.SetSocketState(MyGridRow, MyGridCol, SocketState.EMPTY);
						
						ChangeToDraggable(tmp);

						//assign mb
						SkillUI.instance.SetSelectedMB(tmp.gameObject);
						
						// The skeleton is recounted as soon as the battery is lifted, so its stats
						// leave out a battery that is only being dragged.
						skeleton.SkeletonStateHasChanged();
						Globals.InventorySystem.UpdateStats();
						SkillHelp.instance.ShowHelpFor(skeleton.SkeletonID); //show skill help if needed
					}
				}
			}
			else if (MyGridType == GridBtnType.CombineGrid)
			{
				//SkillGridCover
				SkillGridCover owner = ParentObj.GetComponent<SkillGridCover>();
				DebugUtils.Assert(owner != null, "Cant Get SkillGridCover");
				
				// Combine slots are checked by MyGridID alone.
				if (owner.GetSocketState(MyGridID) == SocketState.OCCUPIED) {
					Transform tmp = FindMB_Sprite();
					
					if (Input.GetKey(KeyCode.LeftShift) == true) {
						//shift alt check for autoplace
						int row, col;
						if (InventorySystem.instance.FindEmptyGrid(out row, out col)) {
							tmp.parent = InventorySystem.instance.ChildGridBtns[row][col].transform;
							tmp.localPosition = Vector3.zero;
							InventorySystem.instance.ChildGridBtns[row][col].UpdateParentPanel();
							InventorySystem.instance.SetSocketState(row, col, SocketState.OCCUPIED);

							owner.SetSocketState(MyGridID, SocketState.EMPTY);
							tmp.localPosition = Vector3.zero;
							tmp.localScale = new Vector3(0.9f, 0.9f, 0.0f);
						}
					} else {
						owner.SetSocketState(MyGridID, SocketState.EMPTY);
						
						ChangeToDraggable(tmp);

						//assign mb
						SkillUI.instance.SetSelectedMB(tmp.gameObject);
					}
				}
			}
		}
	}


	//called by collider manager
	void BtnOnRelease()
	{
		//removed from my inventory
		if (UICamera.lastHit.transform != null && false == SkillUI.instance.NothingSelected())
		{
			// UICamera.lastHit is the object under the pointer. When it has no GridBtn, parent is
			// null and the battery goes back here.
			GridBtn parent = UICamera.lastHit.transform.GetComponent<GridBtn>();
			
			if (parent == null)
			{
			//is nil, ensure MB stays contained
				PutBackToSelf();
				UpdateParentPanel();
			}
			else if (parent.MyGridType == GridBtnType.InventoryGrid)
			{

				InventorySystem iv = parent.ParentObj.transform.GetComponent<InventorySystem>();
				DebugUtils.Assert(iv != null, "Cant find InventorySystem");

				// Three outcomes by target state: occupied swaps the two batteries, empty takes
				// the dragged one, and invalid (locked) sends it back here.
				if (iv.GetSocketState(parent.MyGridRow, parent.MyGridCol) == SocketState.OCCUPIED)
				{
					//FYI: InventoryGrid panel
					PutBackToSelf();
					// PutBackToSelf runs first so the dragged battery is again a child of this
					// slot. SwapChild needs an MB_Sprite child on both slots to exchange them.
					SwapChild(parent);
					parent.UpdateParentPanel();
					UpdateParentPanel();
				}
				else if (iv.GetSocketState(parent.MyGridRow, parent.MyGridCol) == SocketState.EMPTY)
				{
				//FYI: transfered to inventory
					//assign new board
					iv.SetSocketState(parent.MyGridRow, parent.MyGridCol, SocketState.OCCUPIED);
					
					//assign parent-child relationship
					SkillUI.instance.SelectedMB.transform.parent = parent.transform;
					
					//update panel (UI)
					parent.UpdateParentPanel();
				}
				else if (iv.GetSocketState(parent.MyGridRow, parent.MyGridCol) == SocketState.INVALID)
				{
				//FYI: ignored (Invalid)
					PutBackToSelf();
					UpdateParentPanel();
				}
			
			}
			else if (parent.MyGridType == GridBtnType.SkeletonGrid)
			{
				Skeleton skele = parent.ParentObj.transform.GetComponent<Skeleton>();
				DebugUtils.Assert(skele != null, "Cant find Skeleton");
				// Help is requested for the target skeleton whatever the outcome below.
				SkillHelp.instance.ShowHelpFor(skele.SkeletonID); //show skill help if needed
				
				if (skele.GetSocketState(parent.MyGridRow, parent.MyGridCol) == SocketState.OCCUPIED)
				{
					//FYI: SkeletonGrid panel
					PutBackToSelf();
					SwapChild(parent);
					parent.UpdateParentPanel();
					UpdateParentPanel();
					// Only the target skeleton is recounted here; this slot's own skeleton is
					// handled after the branches.
					skele.SkeletonStateHasChanged();
					Globals.InventorySystem.UpdateStats();
				}
				else if (skele.GetSocketState(parent.MyGridRow, parent.MyGridCol) == SocketState.EMPTY)
				{
					//FYI: transfered to skele
					//assign new board
					skele.SetSocketState(parent.MyGridRow, parent.MyGridCol, SocketState.OCCUPIED);
					
					//assign parent-child relationship
					SkillUI.instance.SelectedMB.transform.parent = parent.transform;
					skele.SkeletonStateHasChanged();
					Globals.InventorySystem.UpdateStats();
					
					//update panel (UI)
					parent.UpdateParentPanel();
				}
				else if (skele.GetSocketState(parent.MyGridRow, parent.MyGridCol) == SocketState.INVALID)
				{
					//FYI: ignored (Invalid)
					PutBackToSelf();
					UpdateParentPanel();
				}
			}
			else if (parent.MyGridType == GridBtnType.CombineGrid)
			{
				SkillGridCover cover = parent.ParentObj.transform.GetComponent<SkillGridCover>();
				DebugUtils.Assert(cover != null, "Cant find SkillGridCover");
				
				if (cover.GetSocketState(parent.MyGridID) == SocketState.OCCUPIED)
				{
					//FYI: SkillGridCover panel
					PutBackToSelf();
					SwapChild(parent);
					parent.UpdateParentPanel();
					UpdateParentPanel();
				}
				else if (cover.GetSocketState(parent.MyGridID) == SocketState.EMPTY)
				{
					//FYI: transfered to cover
					//assign new board
					cover.SetSocketState(parent.MyGridID, SocketState.OCCUPIED);
					
					//assign parent-child relationship
					SkillUI.instance.SelectedMB.transform.parent = parent.transform;
					
					//update panel (UI)
					parent.UpdateParentPanel();
				}
				else if (cover.GetSocketState(parent.MyGridID) == SocketState.INVALID)
				{
					//FYI: ignored (Invalid)
					PutBackToSelf();
					UpdateParentPanel();
				}
			}
			
			// Shared ending for every outcome: the battery is centred in its new parent at the 0.9
			// scale used throughout. The selection is then cleared so the next click can pick up
			// again.
			UISprite MBsprite = SkillUI.instance.SelectedMB.transform.GetComponent<UISprite>();
			DebugUtils.Assert(MBsprite != null, " Cant get UISprite");
			MBsprite.ParentHasChanged();
			SkillUI.instance.SelectedMB.transform.localPosition = Vector3.zero;
			SkillUI.instance.SelectedMB.transform.localScale = new Vector3(0.9f, 0.9f, 0.0f);
			SkillUI.instance.SelectedMB = null;

			// A skill grid that the battery came from now holds it again, another battery after a
			// swap, or nothing, so its skill and the stats are counted again.
			if (MyGridType == GridBtnType.SkeletonGrid)
			{
				ParentObj.GetComponent<Skeleton>().SkeletonStateHasChanged();
				Globals.InventorySystem.UpdateStats();
			}
		}
	}

	/// <summary>
	/// Restores the battery's depth for the panel that now holds it. Inventory and skeleton slots
	/// share the skill UI depth.
	/// </summary>
	public void UpdateParentPanel()
	{
		if (MyGridType == GridBtnType.InventoryGrid)
		{
			ChangeToSkillUI(FindMB_Sprite());
		}
		else if (MyGridType == GridBtnType.SkeletonGrid)
		{
			ChangeToSkillUI(FindMB_Sprite());
		}
		// A locked combine slot pools the battery instead of taking it back, and is left empty.
		else if (MyGridType == GridBtnType.CombineGrid && transform.FindChild("MB_Sprite") != null)
		{
			ChangeToCombine(FindMB_Sprite());
		}
	}
	void ChangeToCombine(Transform MBTransform)
	{
		UISprite MBsprite = MBTransform.GetComponent<UISprite>();
		DebugUtils.Assert(MBsprite != null, " Cant get UISprite");
		
		MBsprite.depth = 502;
		MBsprite.ParentHasChanged();
	}
	void ChangeToSkillUI(Transform MBTransform)
	{
		UISprite MBsprite = MBTransform.GetComponent<UISprite>();
		DebugUtils.Assert(MBsprite != null, " Cant get UISprite");
		
		MBsprite.depth = 131;
		MBsprite.ParentHasChanged();
	}
	
	/// <summary>
	/// Moves the battery onto the draggable panel at depth 705 so it draws above every slot, and
	/// scales it to DragSz.
	/// </summary>
	void ChangeToDraggable(Transform MBTransform)
	{
		MBTransform.parent = DraggablePanel;
		UISprite MBsprite = MBTransform.GetComponent<UISprite>();
		DebugUtils.Assert(MBsprite != null, " Cant get UISprite");
		
		MBsprite.depth = 705;
		MBTransform.localScale = new Vector3(DragSz, DragSz, 0.0f);
		MBsprite.ParentHasChanged();
	}

	//(Skill UI -> draggablepanel ->) Inven UI/Skeleton UI
	public void PutBackToSelf()
	{
		// Marks this slot occupied again and reparents the selected battery to it. A locked
		// combine slot instead sends the battery to the object pool and returns before
		// reparenting.
		if (MyGridType == GridBtnType.InventoryGrid)
		{
			//InventoryGrid
			InventorySystem inventory = this.ParentObj.GetComponent<InventorySystem>();
			inventory.SetSocketState(MyGridRow, MyGridCol, SocketState.OCCUPIED);
		}
		else if (MyGridType == GridBtnType.SkeletonGrid)
		{
			//SkeletonGrid
			Skeleton skele = this.ParentObj.GetComponent<Skeleton>();
			skele.SetSocketState(MyGridRow, MyGridCol, SocketState.OCCUPIED);
			
		} else if (MyGridType == GridBtnType.CombineGrid) {
			SkillGridCover cover = this.ParentObj.GetComponent<SkillGridCover>();
			if (cover.GetSocketState(MyGridID) == SocketState.INVALID) {
				ObjectPool.instance.PoolObject(SkillUI.instance.SelectedMB);
				return;
			}
			cover.SetSocketState(MyGridID, SocketState.OCCUPIED);
		}
		SkillUI.instance.SelectedMB.transform.parent = this.transform;
	}

	/// <summary>
	/// Splits a linear index row-major: index 7 with ColSz 3 gives row 2, column 1.
	/// </summary>
	public void SetGridIndex(int index, int ColSz)
	{
		MyGridID = index;
		MyGridCol = index % ColSz;
		MyGridRow = index / ColSz;
	}

	/// <summary>
	/// Finds the GridBG child on first use and caches it, since Update calls this several times per
	/// frame.
	/// </summary>
	private UISprite GetGridBG() {
		if (GridBgUISprite == null) {
			Transform GridBg = transform.FindChild ("GridBG");
			DebugUtils.Assert (GridBg != null, "Cant find child Grid BG");
			GridBgUISprite = GridBg.GetComponent<UISprite>();
			DebugUtils.Assert (GridBgUISprite != null, "Cant find child Grid BG UISprite");
		}
		return GridBgUISprite;
	}

	public void SetGridBg(bool invalid)
	{
		// Both states use the blocked sprite. A locked slot is also tinted, scaled to 0.95 and has
		// its collider switched off, so it no longer receives clicks. An unlocked slot keeps its
		// current colour and scale.
		GetGridBG().spriteName = "Skill_Grid_BLOCKED_Square";
		if (invalid) {
			HideGridBG = false;
			GetGridBG().color = new Color(60.0f/255.0f, 108.0f/255.0f, 127.0f/255.0f, 1.0f);
			GetGridBG().transform.localScale = new Vector3(0.95f, 0.95f, 0.0f);
			SetButtonEnabled(false);
		} else {
			HideGridBG = true;
			SetButtonEnabled(true);
		}
	}

	public MicroBattery.MicroBatteryColour GetMBColor()
	{
		Transform MBSprite = FindMB_Sprite();
		MicroBattery MB = MBSprite.GetComponent<MicroBattery>();
		DebugUtils.Assert(MB != null, "Cant find MB component");
		return MB.GetColor();
	}

	/// <summary>
	/// Finds the battery by the child name MB_Sprite. GetMBColor, SwapChild and the click handlers
	/// expect one to be present.
	/// </summary>
	public Transform FindMB_Sprite()
	{
		Transform MB_Sprite = transform.FindChild("MB_Sprite");
		DebugUtils.Assert(MB_Sprite != null, "Cant find MB sprite");
		return MB_Sprite;
	}

	public void SetGridType(GridBtnType type)
	{
		MyGridType = type;
	}

	/// <summary>
	/// Exchanges two slots' batteries and recentres both. Socket states are not changed, since both
	/// slots stay occupied.
	/// </summary>
	public void SwapChild(GridBtn rhs)
	{
		Transform child = FindMB_Sprite();
		Transform rhsChild = rhs.FindMB_Sprite();
		
		child.parent = rhs.transform;
		rhsChild.parent = this.transform;
		
		child.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		child.localScale = new Vector3(0.9f, 0.9f, 0.0f);
		rhsChild.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		rhsChild.localScale = new Vector3(0.9f, 0.9f, 0.0f);
		
	}

	public void SetButtonEnabled(bool state)
	{
		BoxCollider BC = transform.GetComponent<BoxCollider>();
		DebugUtils.Assert(BC != null, "Cant find BoxCollider Component");
		BC.enabled = state;
	}

	public void HighlightGrid(bool state) {
		if (state) {
			Highlight.color = SkillUI.instance.InventoryHighlightColor;
			HighlightGlow.StartGlowWithColor(Highlight.color);
			Highlight.enabled = true;
		} else {
			Highlight.enabled = false;
		}
	}

	/// <summary>
	/// Only RED, BLUE and YELLOW set a colour. Any other value keeps the previous colour, but the
	/// highlight still turns on and glows.
	/// </summary>
	public void HighlightGrid(MicroBattery.MicroBatteryColour color) {
		Highlight.enabled = true;
		switch (color) {
		case MicroBattery.MicroBatteryColour.RED:
			Highlight.color = SkillUI.instance.RedHighlightColor;
			break;
		case MicroBattery.MicroBatteryColour.BLUE:
			Highlight.color = SkillUI.instance.BlueHighlightColor;
			break;
		case MicroBattery.MicroBatteryColour.YELLOW:
			Highlight.color = SkillUI.instance.YellowHighlightColor;
			break;
		}
		HighlightGlow.StartGlowWithColor(Highlight.color);
	}

	/// <summary>
	/// Must be called again within 0.05 seconds, in practice every frame while hovering, or Update
	/// hides the highlight.
	/// </summary>
	public void HoverHighlightGrid() {
		HoverHighlight.enabled = true;
		HoverHighlight_Timer = 0.05f;
	}

	public enum GridBtnType
	{
		SkeletonGrid,
		InventoryGrid,
		CombineGrid,
	}
	public enum SocketState
	{
		INVALID, ///< Locked
		EMPTY, ///< Unlocked and empty
		OCCUPIED, ///< Unlocked and occupied
	}
}
