/*
 * When the player enters the trigger, runs the end-of-level sequence. It lifts the player 2 units
 * above the trigger over 1 second, shrinks the model to zero over 2 seconds, and saves at the
 * checkpoint. It then stores LevelName for VictoryScript, starts the victory screen and music, and
 * takes control away.
 */
using UnityEngine;

public class WinScript : MonoBehaviour {
    public string LevelName = "";

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
    }

    void OnTriggerEnter(Collider col) {
        if (col.name == "Player") {
            iTween.MoveTo(Globals.PlayerObject, gameObject.transform.position + new Vector3(0f, 2.0f, 0f), 1.0f);
            iTween.ScaleTo(Globals.PlayerObject.transform.FindChild("Main Character").gameObject, new Vector3(0, 0, 0), 2.0f);
            SaveLoadGame.GetInstance().CheckPointSave();
            Screen.showCursor = true;

            // VictoryScript reads this value when it loads the next level.
            Globals.LevelToJumpTo = LevelName;


            Globals.ShowVictoryScreen();
            Screen.showCursor = true;

            BGMusicBox.instance.Play("Victory");

            Globals.PlayerHasControl = false;
            // Along with removing control, the player is flagged as dead.
            Globals.PlayerHasDied = true;

            SFX_List.instance.PlayOnce(SFX_List.SFX_Name.Teleport, gameObject.transform.position, 1.0f);

            // The level-cleared message is skipped when the destination is StartMenu.
            if(LevelName != "StartMenu") {
                FlashInMsg.Instance.FlashInMessage(FlashInMsg.MessageContent.LevelCleared);
            }
        }
    }
}
