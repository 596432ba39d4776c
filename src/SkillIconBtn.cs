/*
 * A skill slot that holds one Skeleton and lets the player drag it onto another slot. Pressing
 * detaches the skeleton and makes it SkillUI's selection, which SkillUI then moves under the
 * mouse. Releasing over another SkillIconBtn swaps the two slots' skeletons and refreshes the
 * skill bar. Releasing anywhere else returns the skeleton to this slot.
 */
using UnityEngine;

public class SkillIconBtn : MonoBehaviour 
{
	public Skeleton ChildSkeleton;
	/// <summary>
	/// Stays -1 until SkillUI's Start assigns this slot's list index.
	/// </summary>
	public int IconBtnID = -1;
	
	private void Start () 
	{	
	}

	private void Update () 
	{
	}
	
	public void SetButtonEnabled( bool state )
	{
		BoxCollider myBoxCollider = transform.GetComponent<BoxCollider>();
		DebugUtils.Assert( myBoxCollider != null, "Cant find BoxCollider Component");

		myBoxCollider.enabled = state;
	}
	
	public void SkillBtnOnPress()
	{
		if( SkillUI.instance.NothingSelected() )
		{
			ChildSkeleton.transform.parent = null;
			SkillUI.instance.SetSelectedMB( ChildSkeleton.gameObject );
		}
	}
	
	public void SkillBtnOnRelease()
	{
		if(UICamera.lastHit.transform != null)
		{
			if(!SkillUI.instance.NothingSelected())
			{
				SkillIconBtn hitSkillIconButton = UICamera.lastHit.transform.GetComponent<SkillIconBtn>();
				
				if(hitSkillIconButton == null)
				{
					PutBackToSelf();	
				}
				else
				{
					Debug.Log (hitSkillIconButton.transform.name);
					
					PutBackToSelf();
					SwapChild( hitSkillIconButton );	
					SkillUI.instance.UpdateAllIcons();
				}
			
				// A local position of zero and a z scale of 0 seat the returned item flat in its
				// slot before the selection is cleared.
				SkillUI.instance.SelectedMB.transform.localPosition = new Vector3( 0, 0, 0);
				SkillUI.instance.SelectedMB.transform.localScale = new Vector3( 1, 1, 0);
				SkillUI.instance.SelectedMB = null;
			}
		}
	}
	
	public void PutBackToSelf()
	{
		SkillUI.instance.SelectedMB.transform.parent = transform;
	}
	
	public void SwapChild( SkillIconBtn rhs )
	{
		Skeleton ownSkeleton = ChildSkeleton;
		Skeleton rhsSkeleton = rhs.ChildSkeleton;
	
		ownSkeleton.transform.parent = rhs.transform;
		rhsSkeleton.transform.parent = transform;
		
		// Needs ownSkeleton.IconBtn to be this button. The links are swapped first, and then each
		// button's ChildSkeleton is set through them, so A holding S1 and B holding S2 become A
		// holding S2 and B holding S1.
		rhsSkeleton.IconBtn = ownSkeleton.IconBtn;
		
		ownSkeleton.IconBtn = rhs;
		
		ownSkeleton.IconBtn.ChildSkeleton = ownSkeleton;
		rhsSkeleton.IconBtn.ChildSkeleton = rhsSkeleton;
	
		ownSkeleton.transform.localPosition = new Vector3( 0, 0, 0);
		ownSkeleton.transform.localScale = new Vector3( 1, 1, 0);
		
		rhsSkeleton.transform.localPosition = new Vector3( 0, 0, 0);
		rhsSkeleton.transform.localScale = new Vector3( 1, 1, 0);
	}
}
