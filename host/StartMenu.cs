/*
 * Builds the start-menu scene: Localization with two languages, the cameras, a UI root and its
 * panels and buttons. Each panel is created before any button that refers to it. The four main
 * buttons start with their colliders disabled; one list of those colliders is shared by
 * StartGameBtn as ListToDisable and by ToggleColliders as ListToEnable.
 */
using System.Collections.Generic;
using UnityEngine;
using static Build;
using Trigger = UIButtonMessage.Trigger;

/// <summary>
/// The start menu: the start button, the panels its other buttons show, the language list and quit
/// with its confirm panel.
/// </summary>
public static partial class Levels
{
    static void StartMenu()
    {
        Obj("Localization").Add<Localization>(l =>
        {
            // Both language assets are built with empty content; currentLanguage names the first.
            l.languages = new[] { new TextAsset("English", ""), new TextAsset("Japanese", "") };
            l.currentLanguage = "English";
        });
        Obj("Main Camera").With<Camera>().tag = "MainCamera";
        // The UI root stands 10000 units along x, away from the origin where room 0 is placed.
        UIRoot = Obj("UI Root", null, 10000, 0, 0);
        Obj("UICamera", UIRoot, 0, 0, -10).With<Camera>().With<UICamera>();

        // No intro animation here: the title and menu panels stand at full alpha, so SkipFade enables
        // the buttons on its first frame.
        GameObject title = Obj("Title", UIRoot).With<UIPanel>();
        GameObject menu = Obj("Menu", UIRoot).With<UIPanel>();
        GameObject credits = Panel("CreditsPanel", UIRoot, 0);
        GameObject options = Obj("OptionsPanel", UIRoot);
        GameObject quit = Panel("AreYouSureQuit", UIRoot, 0);
        ConfirmDialog(quit);

        // Return presses the start button from the keyboard.
        GameObject start = Obj("StartBtn", menu).Button(Trigger.OnClick, "BtnOnClick").With<UIButtonKeyBinding>(k => k.keyCode = KeyCode.Return);
        GameObject creditsBtn = Obj("CreditsBtn", menu).Button(Trigger.OnClick, "ShowThePanel");
        creditsBtn.Add<ShowPanel>(s => s.PanelToShow = credits.GetComponent<UIPanel>());
        Obj("BackBtn", credits).Button(Trigger.OnClick, "HideThePanel").Add<HidePanel>(h => h.PanelToHide = credits.GetComponent<UIPanel>());
        GameObject optionsBtn = Obj("OptionsBtn", menu).Box(1, 1, 1, true).With<UIButtonActivate>(a => a.target = options);
        // The same options object is the target of both buttons; state false makes this one hide
        // it.
        Obj("CloseOptionsBtn", options).Box(1, 1, 1, true).With<UIButtonActivate>(a => { a.target = options; a.state = false; });
        Obj("LanguageList", options).Box(1, 1, 1, true).With<UIPopupList>().With<LanguageSelection>();
        // Deactivated after its children are built, so the options stay hidden until OptionsBtn
        // activates them.
        options.SetActive(false);
        GameObject quitBtn = Obj("QuitBtn", menu).Button(Trigger.OnClick, "BtnOnClick").With<QuitGame>();

        List<BoxCollider> buttons = new List<BoxCollider>();
        foreach (GameObject b in new[] { start, creditsBtn, optionsBtn, quitBtn })
        {
            // Each of the four buttons must carry a BoxCollider here, from Button or Box.
            b.GetComponent<BoxCollider>().enabled = false;
            buttons.Add(b.GetComponent<BoxCollider>());
        }
        start.Add<StartGameBtn>(s => s.ListToDisable = buttons);

        GameObject intro = Obj("Intro", UIRoot).With<ToggleColliders>(t => t.ListToEnable = buttons);
        intro.Add<SkipFade>(s => { s.ListOfPanels = new List<UIPanel> { title.GetComponent<UIPanel>(), menu.GetComponent<UIPanel>() }; s.TargetAlpha = 1; });
        // Alpha is set before FadeScreen is added, so FadeEffect.Awake takes 0 as TargetAlpha and
        // the screen stays clear until something calls FadeIn.
        Obj("FadeScreen", UIRoot).With<UIPanel>(p => p.alpha = 0).With<FadeScreen>();
    }
}
