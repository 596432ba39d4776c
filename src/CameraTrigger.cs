/*
 * Marks a jump zone for the player. When the collider named Player enters, it hands its direction
 * and song to GlobalJumpFunction, records itself as Globals.CurrentJumpTrigger, and turns on its
 * child light if the doors are open. Leaving resets the direction to NONE, fades the prompt out
 * and turns the light off. The prompt panel, the inside flag and the lockout flag are static, so
 * all triggers share them.
 */
using UnityEngine;

public class CameraTrigger : MonoBehaviour {
	public CameraScript.CameraDirection dir;
	public string SongName = "NoSong";
    private float RoomSize=60f;
    private GameObject mLight;
    private static UIPanel PromptJumpScreen;
	private FadeEffect Fader;
	
	private static bool lockoutTillExit;
	private static bool inside = false;

	// Use this for initialization
	void  Start (){
		RoomSize++;
		RoomSize--;
        
		GameObject gameobj = GameObject.Find("PromptJumpScreen");
        DebugUtils.Assert(gameobj != null, "PromptJumpScreen cannot be found");

        PromptJumpScreen = gameobj.transform.GetComponent<UIPanel>();
        DebugUtils.Assert(PromptJumpScreen!=null,"PromptJumpScreen UIPanel cannot be found");

        Fader = gameobj.GetComponent<FadeEffect>();
        DebugUtils.Assert(Fader != null, "FadeEffect cannot be found");

        // If the child is missing, FindChild returns null and reading gameObject throws, which
        // stops Start.
        mLight = transform.FindChild("StupidLight").gameObject;
        mLight.SetActive(false);
	}
	
	// Update is called once per frame
	void  Update (){
		// While the player is inside with the doors open, the prompt keeps fading in each frame
		// until Space sets the lockout; the lockout holds until the player exits.
		if(!Globals.IsDoorsClosed && inside && !lockoutTillExit)
		{
			Fader.ChangeFadeStyle(FadeEffect.FadeStyle.FadeIn);
		}
		if( Input.GetKeyDown(KeyCode.Space) && inside && !Globals.IsDoorsClosed)
		{
			lockoutTillExit = true;
		}
	}

    public void SetSongName(string s) { SongName = s; }
	
	void  OnTriggerEnter ( Collider col  ){
        if ((col.name) == "Player")
        {
			GlobalJumpFunction.dir = dir;
			inside = true;
            GlobalJumpFunction.SetSongName(SongName);

            if (!Globals.IsDoorsClosed) mLight.SetActive(true);

            Globals.CurrentJumpTrigger = this.gameObject;
		}
	}
	
	void  OnTriggerExit ( Collider col  ){
        if ((col.name) == "Player")
        {
			GlobalJumpFunction.dir = CameraScript.CameraDirection.NONE;
			Fader.ChangeFadeStyle(FadeEffect.FadeStyle.FadeOut);
			inside=false;
			lockoutTillExit = false;
            mLight.SetActive(false);
		}
	}
	
}
