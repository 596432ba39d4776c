/*
 * Shows story and hint text on a panel that pops in and out. Write sets the text, mode and
 * countdown. Update runs the countdown: a plain message hides when it runs out, while a prompted
 * message instead blinks the prompt and turns pages on Space. Prompted mode sets WASDController's
 * speed modifier to 0 until the last page is dismissed. The panel's alpha and scale both follow
 * UIPanelState, which eases between 0 and 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MessageSystem : MonoBehaviour {

    /// <summary>
    /// Seconds a message without a prompt stays visible.
    /// </summary>
    float BaseTextDuration = 30f;
    /// <summary>
    /// In prompt mode, the wait before the prompt first blinks; after that, PromptFlickerDuration
    /// is the blink interval.
    /// </summary>
    float PromptDelayDuration = 1f;
    float PromptFlickerDuration = 0.7f;

    private bool PromptToContinue;
    private bool ReadyForPrompt;

    private float TextDuration;

    private UILabel TextContent;

    // narrative message
    public List<string> MessageFlow = new List<string>();

    private FadeEffect MyFadeEffect;
    private Transform PromptMessage;

    public bool InNarrative;
    private int StoryIndex;

    // panel values
    private UIPanel MyPanel;
    private float PopOutTime = 0.3f;
    private float PopInTime = 0.1f;
    /// <summary>
    /// Ranges from 0 (hidden) to 1 (fully shown).
    /// </summary>
    private float UIPanelState;
    private bool ShowMessage;

	// Use this for initialization
    public static MessageSystem instance = null;
	/// <summary>
	/// Write uses the label, prompt, fade effect and panel found here, so it must not run before
	/// Start.
	/// </summary>
	void Start () {
        instance = this;
        TextContent = DebugUtils.FindChild(transform, "TextContent").GetComponent<UILabel>();
        DebugUtils.Assert(TextContent != null, "Cannot find UILabel in TextContent");

        MyFadeEffect = transform.GetComponent<FadeEffect>();
        DebugUtils.Assert(MyFadeEffect != null, "Cannot find FadeEffect component");

        PromptMessage = DebugUtils.FindChild(transform, "PromptMessage");

        MyPanel = GetComponent<UIPanel>();
        DebugUtils.Assert(MyPanel != null, "Cannot find UIPanel component");
	}
	
	// Update is called once per frame
	void Update () {
        TextDuration -= Time.deltaTime;
        // In prompt mode the countdown restarts at every blink, so only plain messages expire.
        if (!PromptToContinue && TextDuration <= 0)
        {
            ShowMessage = false;
        }
        if (PromptToContinue)
        {
            // now minus for a prompting, still countdown
            if (TextDuration <= 0)
            {
                // reset triggle time
                TextDuration = PromptFlickerDuration;
                PromptMessage.gameObject.SetActive(!PromptMessage.gameObject.activeSelf);

                if( !ReadyForPrompt)
                {
                    // Space is ignored until the first countdown ends, which is 1s after Write.
                    ReadyForPrompt =true;
                }
            }
            if (ReadyForPrompt && Input.GetKeyDown(KeyCode.Space))
            {
                ShowMessage = false;
                // With 3 pages, Space on index 0 or 1 shows the next page. On index 2 it ends the
                // narrative and restores speed.
                if (StoryIndex < MessageFlow.Count - 1) // narrate from same panel
                {
                    StartCoroutine(DelayedShowMessage());
                    TextContent.text = MessageFlow[++StoryIndex];
                }
                else
                {
                    WASDController.SpeedModifierForMsgPrompt = 1f;
                    if (InNarrative)
                    {
                        // This is set only when a prompted Write started the narrative.
                        SkillUI.instance.DelayFromNarrative = true;
                    }
                    InNarrative = false;
                }
                
            }
        }
        // The panel opens over 0.3s and closes over 0.1s. At 60fps it grows by about 0.056 a frame
        // and is full after about 18 frames.
        float rate = ShowMessage? 1f/PopOutTime : -1f/PopInTime;
        UIPanelState += rate * Time.deltaTime;
        if (UIPanelState >= 1f)
        {
            UIPanelState = 1f;
        }
        if (UIPanelState <= 0f)
        {
            UIPanelState = 0f;
        }

        // change the alpha as in and out effect
        MyPanel.alpha = UIPanelState;
        // change the scale in and out effect
        transform.localScale = new Vector3(UIPanelState, UIPanelState, 1);
	}

    /// <summary>
    /// Waits PopInTime so the panel has shrunk to 0 before it grows again with the new text.
    /// </summary>
    IEnumerator DelayedShowMessage()
    {
        yield return new WaitForSeconds(PopInTime);
        ShowMessage = true;
    }

    public void Write(string msg, bool needPrompt)
    {
        // If the text is the same, the pop animation is not replayed and only the countdown
        // restarts, so repeated calls do not flicker.
        if (msg != TextContent.text)
        {
            ShowMessage = false;
            StartCoroutine(DelayedShowMessage());
        }
        
        if (needPrompt)
        {
            InNarrative = true;
            WASDController.SpeedModifierForMsgPrompt = 0f;
        }
        PromptToContinue = needPrompt;
        ReadyForPrompt = false;
        TextDuration = needPrompt ? PromptDelayDuration : BaseTextDuration;
        TextContent.text = msg;
        PromptMessage.gameObject.SetActive(false);
        MyFadeEffect.ChangeFadeStyle(FadeEffect.FadeStyle.FadeIn); 
    }

    /// <summary>
    /// Replaces the narrative with a copy of msg, so the caller's list is left as it is; msg must be
    /// non-empty or indexing page 0 throws.
    /// </summary>
    public void Write(List<string> msg, bool needPrompt)
    {
        ShowMessage = false;
        StartCoroutine(DelayedShowMessage());

        if (needPrompt)
        {
            InNarrative = true;
            WASDController.SpeedModifierForMsgPrompt = 0f;
        }
        PromptToContinue = needPrompt;
        ReadyForPrompt = false;
        TextDuration = needPrompt ? PromptDelayDuration : BaseTextDuration;
        // Clears the old copy before taking the new one.
        MessageFlow.Clear();
        // A new list, so later edits to the caller's list do not change the pages shown.
        MessageFlow = new List<string>(msg);
        StoryIndex = 0;
        TextContent.text = MessageFlow[StoryIndex];
        PromptMessage.gameObject.SetActive(false);
        MyFadeEffect.ChangeFadeStyle(FadeEffect.FadeStyle.FadeIn);
    }
}
