/*
 * Waits for a list of panels to reach TargetAlpha, and any held key snaps them there. Then it
 * shows the cursor once and sends ToggleCollider to this object's components.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkipFade : MonoBehaviour 
{
	public List<UIPanel> ListOfPanels = new List<UIPanel>();
	public float TargetAlpha;
	private bool Toggled = false;
	
	private void Start () 
	{
		Screen.showCursor = false;
	}
	
	private void Update () 
	{
	
		//Click
		if( Input.anyKey)
		{
			foreach( UIPanel panel in ListOfPanels)
			{
				panel.alpha = TargetAlpha;
			}
		}
	
		
		if( !Toggled )
		{
			bool reachedAlpha = true;
			foreach( UIPanel panel in ListOfPanels)
			{
				// This is an exact float comparison, so a fade must land exactly on TargetAlpha,
				// or a key press is needed.
				if( panel.alpha != TargetAlpha )
				{
					reachedAlpha = false;	
				}
			}
			
			//Turn on cursor
			if( reachedAlpha )
			{
				Screen.showCursor = true;
				
				Toggled = true;
				
				//Disable all collider on gameObject
				this.gameObject.SendMessage("ToggleCollider", this.gameObject, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
