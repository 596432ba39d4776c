/*
 * Fades an assigned UIPanel out when HideThePanel runs, using the FadeEffect cached from that
 * panel in Start, so Start must run first.
 */
using UnityEngine;

public class HidePanel : MonoBehaviour 
{
	public UIPanel PanelToHide;
	private FadeEffect Fade;
	private void Start () 
	{
		DebugUtils.Assert( PanelToHide != null, "Need to assign a panel" );
		Fade = PanelToHide.transform.GetComponent<FadeEffect >();
		DebugUtils.Assert( Fade != null, "Cannot find FadeEffect" );
	}
	
	private void Update () 
	{
	
	}
	
	private void HideThePanel()
	{
		Fade.ChangeFadeStyle( FadeEffect.FadeStyle.FadeOut );
	}
}
