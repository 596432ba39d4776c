/*
 * Drives the checkpoint prompt while the player stands in this trigger. While the
 * HackingCheckpoint is not disabled, the prompt fades out. Once it is disabled, the code records a
 * respawn point, sets the prompt sprite and fades the prompt in. Start must run first to cache the
 * panel and its FadeEffect, and fakePower tracks whether the player is inside.
 */
using UnityEngine;

public class FakeCheckpointScript: MonoBehaviour 
{
	static UIPanel PromptCheckpointScreen = null;
	private FadeEffect Fader;
	
	public static bool fakePower = false;
	
	void Start () 
	{
		GameObject PromptCheckpointScreenObj = GameObject.Find("PromptCheckpointScreen");
		DebugUtils.Assert( PromptCheckpointScreenObj != null, "PromptCheckpointScreen cannot be found" );
		
		PromptCheckpointScreen = PromptCheckpointScreenObj.transform.GetComponent<UIPanel>();
		
		DebugUtils.Assert( PromptCheckpointScreen != null, "PromptCheckpointScreen UIPanel cannot be found" );
	
		Fader = PromptCheckpointScreenObj.GetComponent<FadeEffect>();
		DebugUtils.Assert( Fader != null, "FadeEffect cannot be found" );
	}
 	
	void Update () 
	{
	}
	
	void OnTriggerStay(Collider col)
	{
	    // Check if other collider is player.
	    if (col.name == "Player" && !GetComponent<HackingCheckpoint>().disabled)
	    {
			Fader.ChangeFadeStyle( FadeEffect.FadeStyle.FadeOut );
		}
		
		if(col.name == "Player" && GetComponent<HackingCheckpoint>().disabled)
		{
			// The respawn point is the checkpoint position moved 10 units toward negative z, and
			// it is written again on every frame the player stays inside.
			Globals.LastCheckpointPosition = gameObject.transform.position + new Vector3(0,0,-10);
			GameObject.Find("PromptCheckpointScreen").transform.FindChild("PressI").GetComponent<UIFilledSprite>().spriteName = "HoldSpacetohackCheckpointTerminal_Button";
			Fader.ChangeFadeStyle( FadeEffect.FadeStyle.FadeIn );
		}
	}
	
	void OnTriggerEnter(Collider c)
	{
		// The static flag is shared by all instances; only the player sets and clears it.
		if (c.name == "Player") fakePower = true;
	}
	
	void OnTriggerExit(Collider c)
	{
		if (c.name == "Player") fakePower = false;
	}
}
