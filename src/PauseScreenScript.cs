/*
 * Globals.TogglePauseGame reaches these methods by message. Showing turns on the cursor, fades the
 * main panel in and sends ToggleCollider.
 */
using UnityEngine;

public class PauseScreenScript : MonoBehaviour {

    public void ShowPauseScreen()
    {
        Screen.showCursor = true;
        transform.FindChild("Panel").GetComponent<FadeEffect>().ChangeFadeStyle(FadeEffect.FadeStyle.FadeIn);
        SendMessage("ToggleCollider");
    }

    /// <summary>
    /// Hiding fades out every sub-panel as well, so a submenu that was open when the game unpaused
    /// is also hidden.
    /// </summary>
    public void HidePauseScreen()
    {
        Screen.showCursor = false;
        transform.FindChild("Panel").GetComponent<FadeEffect>().ChangeFadeStyle(FadeEffect.FadeStyle.FadeOut);
        transform.FindChild("HowToPlay").GetComponent<FadeEffect>().ChangeFadeStyle(FadeEffect.FadeStyle.FadeOut);
        transform.FindChild("Options").GetComponent<FadeEffect>().ChangeFadeStyle(FadeEffect.FadeStyle.FadeOut);
        transform.FindChild("AreYouSureQuit").GetComponent<FadeEffect>().ChangeFadeStyle(FadeEffect.FadeStyle.FadeOut);
    }
}
