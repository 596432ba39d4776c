/*
 * Clicking the win screen hides it, starts the full-screen fade and sets canGo. Update then loads
 * Globals.LevelToJumpTo, which WinScript stored, once the fade has finished.
 */
using UnityEngine;
using System.Collections;

public class VictoryScript : MonoBehaviour {
    bool canGo = false;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // The level loads on the first frame after the click in which the fade reports it has
        // finished.
        if (canGo && FadeScreen.instance.IsFadedIn())
        {
            Application.LoadLevel(Globals.LevelToJumpTo);
        }
	}


    void OnClick() {
        GameObject.Find("WinScreen").SendMessage("KillTweens");
        FlashInMsg.Instance.FlashOutStayMessage();
        transform.parent.gameObject.GetComponent<UIPanel>().alpha = 0;
        FadeScreen.instance.ChangeFadeStyle(FadeEffect.FadeStyle.FadeIn);
        canGo = true;
    }


    IEnumerator ChangeLevel() {
        yield return new WaitForSeconds(1.5f);

    }
}
