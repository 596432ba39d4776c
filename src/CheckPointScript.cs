/*
 * Fades a checkpoint prompt in while the player stands in a checkpoint trigger and records that
 * spot as the respawn point. OnTriggerStay refills a countdown shared by all checkpoints. Each
 * checkpoint's Update drains it, and once it runs out the prompt fades out and AtCheckpoint is
 * cleared.
 */
using UnityEngine;

public class CheckPointScript : MonoBehaviour 
{
	/// <summary>
	/// Each Update removes deltaTime divided by CPCount, so with 4 checkpoints the total drain per
	/// frame is still one deltaTime.
	/// </summary>
	private static float FadeCD;
	private float FadeDelay = 0.05f;

	private static UIPanel PromptCheckpointScreen = null;
	private static int CPCount;
	private FadeEffect Fader;

	// Use this for initialization
	void Start () 
	{
		GameObject obj = GameObject.Find("PromptCheckpointScreen");
		DebugUtils.Assert(obj != null, "PromptCheckpointScreen cannot be found");
		PromptCheckpointScreen = obj.transform.GetComponent<UIPanel>();
		DebugUtils.Assert(PromptCheckpointScreen != null, "PromptCheckpointScreen UIPanel cannot be found");
		CPCount++;

		Fader = obj.GetComponent<FadeEffect>();
		DebugUtils.Assert(Fader != null, "FadeEffect cannot be found");
	}
	
	// A level load destroys the checkpoints, so the count starts again with the next level's.
	void OnDestroy ()
	{
		CPCount--;
	}

	// Update is called once per frame
	void Update () 
	{
		// While fakePower is set, every checkpoint skips the countdown and the prompt stays as it
		// is.
		if(FakeCheckpointScript.fakePower)
			return;

		FadeCD -= Time.deltaTime/CPCount;
		if(FadeCD <= 0)
		{
			SkillUI.instance.AtCheckpoint = false;
			Fader.ChangeFadeStyle(FadeEffect.FadeStyle.FadeOut);
		}
	}


	void OnTriggerStay(Collider col)
	{
		if(col.name == "Player")
		{
			// The prompt starts fading about 0.05 s after the player leaves.
			FadeCD = FadeDelay;
			if(gameObject.GetComponent<HackingCheckpoint>()&&!gameObject.GetComponent<HackingCheckpoint>().disabled)
			{
				SkillUI.instance.AtCheckpoint = true;
			}
			if(gameObject.GetComponent<HackingCheckpoint>()&&gameObject.GetComponent<HackingCheckpoint>().disabled)
			{
				GameObject.Find ("PromptCheckpointScreen").transform.FindChild("PressI").GetComponent<UIFilledSprite>().spriteName = "HoldSpacetohackCheckpointTerminal_Button";
			}else{
				//show standard press space to view sprite
				GameObject.Find ("PromptCheckpointScreen").transform.FindChild("PressI").GetComponent<UIFilledSprite>().spriteName = "PressSpaceToOpen_Button";
			}
			Fader.ChangeFadeStyle(FadeEffect.FadeStyle.FadeIn);
			// The respawn point lies 10 units behind the checkpoint on z.
			Globals.LastCheckpointPosition = this.gameObject.transform.position + new Vector3(0, 0, -10);
		}
	}
}
