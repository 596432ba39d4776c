/*
 * Fades an assigned UIPanel in when ShowThePanel runs, using the FadeEffect cached from that panel
 * in Start, so Start must run first.
 */
using UnityEngine;

public class ShowPanel : MonoBehaviour 
{
	public UIPanel PanelToShow;
	private FadeEffect Fade;
	
	private void Start () 
	{
		DebugUtils.Assert( PanelToShow != null, "Need to assign a panel" );
		Fade = PanelToShow.transform.GetComponent<FadeEffect >();
		DebugUtils.Assert( Fade != null, "Cannot find FadeEffect" );
	}
	
	private void Update () 
	{
	}
	
	private void ShowThePanel()
	{
		Fade.ChangeFadeStyle( FadeEffect.FadeStyle.FadeIn );
	}
}
