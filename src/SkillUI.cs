/*
 * Runs the skill and inventory screen through a static instance. Start finds the four
 * SkillIconBtn_N slots and the SkillBar, then sends their icons to the bar after a short delay.
 * Each Update handles the open and close keys, hover highlighting and moving the dragged item;
 * SkillIconBtn sets and clears that selection through SelectedMB. ToggleUI flips visibility, game
 * state and cursor together, and the Clear methods empty the grids back into the object pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillUI: MonoBehaviour
{
	public static SkillUI instance;
	private InventorySystem IS;
	
	public static bool UsingFirstSet = true;
	/// <summary>
	/// Slot count used by both Start and UpdateAllIcons; SkillIconBtns must hold this many entries.
	/// </summary>
	private int numOfSkillPerSet = 4;
	public SkillToggleUI SkillBar;
	public bool AtCheckpoint = false;
	public bool ShowFlashInUpgrade = false;
	public UICheckbox SetSkillCheckBox;

	
	public List<SkillIconBtn> SkillIconBtns = new List<SkillIconBtn>();

	public bool ShowInventory = false;
	
	public UIPanel ParentUIPanel;
	private FadeEffect MyFadeEffect;
	
	public Transform CameraTrans;	
	
	public bool DelayFromNarrative = false;
	public bool GridBGFadeOut = true;
	
	public Color RedHighlightColor = new Color();
	public Color BlueHighlightColor = new Color();
	public Color YellowHighlightColor = new Color();
	public Color InventoryHighlightColor = new Color();
	public Color HoverHighlightColor = new Color();
	
	public Color RedTextColor = new Color();
	public Color BlueTextColor = new Color();
	public Color YellowTextColor = new Color();
	
	public Color SkillSelectedColor = new Color();
	public Color SkillDeSelectedColor = new Color();
	
	private void Start()
	{
		ParentUIPanel = transform.GetComponent<UIPanel>();
		DebugUtils.Assert( ParentUIPanel != null, " Parent no UIPanel");
		
		// Other scripts reach this object through instance, which exists only after this Start has
		// run.
		instance = this;
		Screen.showCursor = false;
		
		MyFadeEffect = transform.GetComponent<FadeEffect>();
		DebugUtils.Assert( MyFadeEffect != null, "Cannot find MyFadeEffect" );
		
		for (int i=0; i<numOfSkillPerSet; i++ )
		{
			int id = i;
			string findSkillButtonName = "SkillIconBtn_" + id; 
			GameObject go = GameObject.Find(findSkillButtonName);
		
			DebugUtils.Assert( go != null, "Cannot find " + findSkillButtonName);
			
			SkillIconBtn sb = go.transform.GetComponent<SkillIconBtn>();
			DebugUtils.Assert(sb != null, "Cannot find SkillIconBtn");
			
			// Each button's ID equals its index in SkillIconBtns, from SkillIconBtn_0 to
			// SkillIconBtn_3.
			sb.IconBtnID = id;

			SkillIconBtns.Add( sb );
		}

		GameObject findSkillBar = GameObject.Find("SkillBar");
		DebugUtils.Assert( findSkillBar != null, "Cannot find SkillBar");
		
		SkillBar = findSkillBar.transform.GetComponent<SkillToggleUI>();
		DebugUtils.Assert( SkillBar != null, "Cannot find SkillToggleUI");
		
		// The icons are sent after a wait of about 1/60 s rather than here, so every slot's
		// ChildSkeleton must be set by then.
		StartCoroutine(UpdateAllIconsDelayed());
	}
	
	public void UpdateAllIcons()
	{
		for (int i=0; i<numOfSkillPerSet; i++ )
		{
			// Bar slot i mirrors the skeleton held by SkillIconBtns[i]; a slot with no
			// ChildSkeleton throws here.
			SkillBar.UpdateIcon( i, SkillIconBtns[i].ChildSkeleton.SkillIconName, SkillIconBtns[i].ChildSkeleton.SkeletonID );
		}
	}
	
	private IEnumerator UpdateAllIconsDelayed()
	{
		yield return new WaitForSeconds(0.016666668f);
		UpdateAllIcons();	
	}
	private void Update()
	{	
		Glowing.UpdateGlow();
		
		// Space can only open the screen and Escape can only close it, because each check needs
		// the opposite ShowInventory state.
		if( Input.GetKeyDown( KeyCode.Space ) && AtCheckpoint && !ShowInventory && !MessageSystem.instance.InNarrative && !DelayFromNarrative)
		{
			ToggleSkillUI();
		}
		if( Input.GetKeyDown( KeyCode.Escape) && ShowInventory)
		{
			ToggleSkillUI();
		}

			// Cleared on every frame, so setting DelayFromNarrative blocks the Space check for at
			// most one Update.
			DelayFromNarrative = false;

		if( ShowInventory && !Globals.IsGamePaused)
		{
			if( Input.GetKeyDown( KeyCode.Escape))
			{
			}
		}
		
		if( UICamera.lastHit.transform != null )
		{
			GridBtn mouseInGridBtn = UICamera.lastHit.transform.GetComponent<GridBtn>();
			if( mouseInGridBtn != null )
			{
				mouseInGridBtn.HoverHighlightGrid( );
			}
		}

		if( SelectedMB != null )
		{
			MicroBattery mb = SelectedMB.transform.GetComponent<MicroBattery>();
			if( mb != null )
			{
			}
		}
		
		UpdateMBAtMouse();
	}
	
	public void ToggleSkillUI()
	{
		if(!Globals.IsGamePaused)
		{	
			// A paused game ignores the toggle. The first toggle after ShowFlashInUpgrade is set
			// shows the upgrade message and keeps GridBGFadeOut false for 3 seconds.
			if(ShowFlashInUpgrade)
			{
				ShowFlashInUpgrade = false;
				GridBGFadeOut = false;
				FlashInMsg.Instance.FlashInMessage( FlashInMsg.MessageContent.SkillGridUpgraded );		
				StartCoroutine( DelayedGridUnlockFadeOut() );
			}
			Globals.InventorySystem.ChangeSkillUITab(InventorySystem.SkillUITabs.SetGemTab);
			SkillHelp.instance.ShowHelpFor(4);
			
			ToggleUI();
		}
	}
	
	IEnumerator DelayedGridUnlockFadeOut()
	{
		yield return new WaitForSeconds( 3.0f );
		GridBGFadeOut = true;
	}
	
	public GameObject SelectedMB = null;
	
	private void UpdateMBAtMouse()
	{
		//Update where the UI follows
		if( SelectedMB != null)
		{
			// Moves the hit point onto the z = 0 plane along the camera ray by scaling the
			// camera-to-point vector. For example, with the camera at z -10 and a hit at z -5, the
			// ratio is 10 / 5 = 2, so the result lands at z -10 + 2 × 5 = 0. A hit at the camera's
			// own z gives a zero divisor.
			Vector3 pointToFollow = UICamera.lastHit.point;
		
			//Get difference in distance between selected to camera / pointToFollow to camera
			float Dist1 = Mathf.Abs( pointToFollow.z - CameraTrans.position.z );
			float Dist2 = Mathf.Abs( CameraTrans.position.z);
			float ratio = Dist2 / Dist1;
	
			//Turn point to follow into a ratio
			Vector3 diff = pointToFollow - CameraTrans.position;
			diff *= ratio;
	
			//This is the actual vector to put the object
			Vector3 vectorNeeded = CameraTrans.position + diff;
		
			SelectedMB.transform.position = vectorNeeded;
		}
	}
	
	public void ToggleUI()
	{
		// Visibility, Globals.InGame and the cursor flip together, so InGame stays the opposite of
		// ShowInventory only if it started that way.
		ShowInventory = !ShowInventory;
		Globals.InGame = !Globals.InGame;
		Screen.showCursor = ShowInventory;
		
		//Play Audio
		if( ShowInventory )
		{
			SetSkillCheckBox.isChecked = true;
			InventorySystem.instance.StatsBarPanelFade.ChangeFadeStyle( FadeEffect.FadeStyle.FadeIn );
			MyFadeEffect.ChangeFadeStyle( FadeEffect.FadeStyle.FadeIn );
			SFX_List.instance.PlayOnce(SFX_List.SFX_Name.OpenInventory, Globals.PlayerObject.transform.position, 1.0f );	
		}
		else
		{	
			InventorySystem.instance.StatsBarPanelFade.ChangeFadeStyle( FadeEffect.FadeStyle.FadeOut );
			MyFadeEffect.ChangeFadeStyle( FadeEffect.FadeStyle.FadeOut );
			SFX_List.instance.PlayOnce(SFX_List.SFX_Name.CloseInventory, Globals.PlayerObject.transform.position, 1.0f );
		}
	}

	private void OnGUI()
	{
	}

	private void OpenInventory()
	{
	}
	
	private void SkillUpdated( int id )
	{
	}
	
	public bool NothingSelected()
	{
		// Selection depends only on whether SelectedMB is null; SkillIconBtn starts a drag only
		// when nothing is selected.
		return SelectedMB == null;	
	}
	
	public void SetSelectedMB(GameObject mb)
	{
		SelectedMB = mb;
	}

	public void ClearInventoryNSkeletons(){
		ClearInventory();
		ClearSkeletons();
	}

	public void ClearInventory(){
		for(int r = 0; r < InventorySystem.instance.RowSz; r++)
		{
			for(int c = 0; c < InventorySystem.instance.ColSz; c++)
			{
				// Every cell is unhighlighted; occupied cells are marked empty and their battery
				// sprite object goes back to the pool.
				InventorySystem.instance.ChildGridBtns[r][c].HighlightGrid( false );
				
				if( InventorySystem.instance.SocketsStates[r][c] == GridBtn.SocketState.OCCUPIED )
				{
					InventorySystem.instance.SocketsStates[r][c] = GridBtn.SocketState.EMPTY;
					ObjectPool.instance.PoolObject( InventorySystem.instance.ChildGridBtns[r][c].FindMB_Sprite().gameObject );
				}
			}
		}
	}

	public void ClearSkeletons(){
		// Fixed at four skeletons, so AllSkeletons needs at least four; each skeleton grid is
		// square, with GetRowColSz cells per side.
		int skl_size = 4;
		for(int sklt = 0; sklt < skl_size; sklt++)
		{
			for(int r = 0; r < Skeleton.GetRowColSz(); r++)
			{
				for(int c = 0; c < Skeleton.GetRowColSz(); c++)
				{
					InventorySystem.instance.AllSkeletons[sklt].ChildGridBtns[r][c].HighlightGrid( false );
					
					if( InventorySystem.instance.AllSkeletons[sklt].SocketsStates[r][c] == GridBtn.SocketState.OCCUPIED )
					{
						InventorySystem.instance.AllSkeletons[sklt].SetSocketState( r, c, GridBtn.SocketState.EMPTY );
						ObjectPool.instance.PoolObject( InventorySystem.instance.AllSkeletons[sklt].ChildGridBtns[r][c].FindMB_Sprite().gameObject );
					}
				}
			}
			
			// Called once per skeleton, after its whole grid has been cleared.
			InventorySystem.instance.AllSkeletons[sklt].SkeletonStateHasChanged();
		}
	}
}
