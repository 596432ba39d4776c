/*
 * Builds the inventory screen under UI Root and the skill bar under the HUD, reading the static
 * UIRoot and HUD fields that Game sets before calling Inventory. Everything sits under a SkillUI
 * panel that starts at alpha 0. Each helper creates child objects first and adds the component
 * that references them last, since every init lambda runs inside Add and reads those objects right
 * away. Buttons are widgets whose collider comes from Build.Button and whose events
 * UIButtonMessage forwards by method name, such as BtnOnClick on the tabs or NextImage on the
 * tutorial panel.
 */
using System.Collections.Generic;
using UnityEngine;
using static Build;
using Trigger = UIButtonMessage.Trigger;

/// <summary>
/// The inventory screen: the gem grid, the four skill grids under their skill-bar buttons, the
/// combine cells, the help panel, the hover box, the status bars, the tabs and the tutorial
/// panel; and the skill bar of the HUD.
/// </summary>
public static partial class Levels
{
    /// <summary>
    /// The index is the skill number s that SkillGrid uses for its icon and label names, so slot 0
    /// is "PacketBurst" with icon "SkillIcon_PacketBurst".
    /// </summary>
    static readonly string[] SkillNames = { "PacketBurst", "Chainsaw", "Dash", "Heal" };
    /// <summary>Per skill, the cells GridUnlock opens level by level; they start locked.</summary>
    static readonly int[][] LockedCells = { new[] { 6, 8, 2, 0 }, new[] { 8, 4, 6, 2 }, new[] { 4, 7, 2, 3 }, new[] { 5, 3, 1, 7 } };

    static void Inventory()
    {
        // UICamera must already exist under UIRoot, and Game creates it before calling Inventory;
        // FindChild gives null otherwise and .gameObject throws.
        GameObject uiCamera = UIRoot.transform.FindChild("UICamera").gameObject;
        // Alpha 0 keeps the whole SkillUI hidden. FadeEffect and DoorITweenMaster are added to the
        // same object.
        GameObject ui = Obj("SkillUI", UIRoot).With<UIPanel>(p => p.alpha = 0).With<FadeEffect>().With<DoorITweenMaster>();
        Obj("SkillUIFrame", ui).With<UIPanel>().With<SkillUIPanel_AlphaFollower>();
        Obj("DraggablePanel", ui);
        Sprite("InventoryCover", ui, "InventoryCover").transform.localPosition = new Vector3(-200, 0, 0);

        // Panel adds a FadeEffect, which InventorySystem receives as StatsBarPanelFade.
        GameObject statusBar = Panel("StatusBar", ui, 0);
        // The splitter is built with no parent and taken out as a prefab asset, so StatusBar gets
        // an asset and not a scene object.
        GameObject splitter = Prefab(Sprite("Splitter", null, "PlayerStat_Splitter"));
        List<UISprite> backgrounds = new List<UISprite>();
        // Each bar gets a background, a fill scaled to 200 by 20 and a value label starting at
        // "0"; only the backgrounds are collected, in the order Hp, Def, Move.
        foreach (string bar in new[] { "HpStatBar", "DefStatBar", "MoveStatBar" })
        {
            GameObject b = Obj(bar, statusBar);
            backgrounds.Add(Sprite("StatBarBG", b, "PlayerStat_Bar").GetComponent<UISprite>());
            Sprite("StatBarFill", b, "PlayerStat_Bar").transform.localScale = new Vector3(200, 20, 1);
            Label("StatBarValue", b, "0");
        }
        statusBar.Add<StatusBar>(s => { s.Splitter = splitter; s.BarBGs = backgrounds; });

        GameObject inventory = Obj("Inventory", ui, -300, 100, 0);

        // Tab adds a BoxCollider through Button; InventorySystem's init below reads these
        // colliders.
        GameObject setGem = Tab("GridModeBtn", ui, InventorySystem.SkillUITabs.SetGemTab);
        GameObject setSkill = Tab("SkillModeBtn", ui, InventorySystem.SkillUITabs.SetSkillTab);
        GameObject combine = Tab("CombineModeBtn", ui, InventorySystem.SkillUITabs.CombineGemTab);
        Tab("CloseBtn", ui, InventorySystem.SkillUITabs.CloseInventory);
        // The sort button forwards OnRelease as "BtnOnRelease" to SortBtn.
        Obj("SortBtn", ui).Button(Trigger.OnRelease, "BtnOnRelease").With<SortBtn>();

        // Added only after the tabs and the status bar exist, because the lambda reads their
        // components at once.
        inventory.Add<InventorySystem>(i =>
        {
            i.GridToClone = Prefabs.GridButton;
            i.MBToClone = Prefabs.MBSprite;
            i.RowColOffset = 70;
            i.StatsBarPanelFade = statusBar.GetComponent<FadeEffect>();
            i.SetGemTabBtn = setGem.GetComponent<BoxCollider>();
            i.SetSkillTabBtn = setSkill.GetComponent<BoxCollider>();
            i.CombineGemTabBtn = combine.GetComponent<BoxCollider>();
        });

        // The skill grids, combine cells, help, hover and tutorial panels are built after
        // InventorySystem, all under SkillUI.
        for (int s = 0; s < 4; s++) SkillGrid(ui, s);
        CombineCells(ui);
        Help(ui, uiCamera);
        Hover(ui);
        TutorialPanel(ui);

        // CloseBtn is not handed to ChangeTabByKeypress; only the gem and combine tabs are.
        ui.Add<ChangeTabByKeypress>(c => { c.GridModeBtn = setGem; c.CombineModeBtn = combine; });
        ui.Add<SkillUI>(s =>
        {
            s.CameraTrans = uiCamera.transform;
            // The checkbox comes from GridModeBtn (setGem), the tab whose target is SetGemTab.
            s.SetSkillCheckBox = setGem.GetComponent<UICheckbox>();
            s.RedHighlightColor = new Color(1, 0.2f, 0.2f); s.BlueHighlightColor = new Color(0.2f, 0.4f, 1); s.YellowHighlightColor = new Color(1, 0.9f, 0.2f);
            s.InventoryHighlightColor = Color.white; s.HoverHighlightColor = Color.white;
            // Each text colour is the same Color value as its highlight colour.
            s.RedTextColor = s.RedHighlightColor; s.BlueTextColor = s.BlueHighlightColor; s.YellowTextColor = s.YellowHighlightColor;
            s.SkillSelectedColor = Color.white; s.SkillDeSelectedColor = Color.grey;
        });

        // The skill bar goes under HUD rather than SkillUI, so it does not take the SkillUI
        // panel's alpha of 0.
        GameObject skillBar = Obj("SkillBar", HUD);
        GameObject active = Obj("ActiveSet", skillBar);
        // Each of the four slots gets an icon, a shadow, and a "SkillCircle" sprite at alpha 0,
        // named Skill0 to Skill3.
        for (int i = 0; i < 4; i++)
        {
            Sprite("Skill" + i, active);
            Sprite("Skill" + i + "Shadow", active);
            Sprite("Skill" + i + "Circle", active, "SkillCircle", 0);
        }
        skillBar.Add<SkillToggleUI>(t =>
        {
            t.Active_DefaultColor = Color.white; t.Active_CoolDownColor = Color.grey; t.Active_ShadowColor = new Color(0, 0, 0, 0.5f);
            t.InActive_DefaultColor = Color.grey; t.InActive_CoolDownColor = Color.grey; t.InActive_ShadowColor = new Color(0, 0, 0, 0.5f);
        });
    }

    static GameObject Tab(string name, GameObject ui, InventorySystem.SkillUITabs tab)
    {
        // Every tab forwards OnClick as "BtnOnClick" and carries a UICheckbox and the tab it
        // switches to.
        return Obj(name, ui).Button(Trigger.OnClick, "BtnOnClick").With<UICheckbox>().With<ChangeTabButton>(c => c.TargetTab = tab);
    }

    /// <summary>Skill-bar slot s and its 3x3 skill grid (SkillSkeleton_s).</summary>
    static void SkillGrid(GameObject ui, int s)
    {
        // Column from s % 2, row from s / 2: s = 0 at (100, 150), 1 at (350, 150), 2 at (100,
        // -100), 3 at (350, -100).
        GameObject slot = Obj("SkillIconBtn_" + s, ui, 100 + 250 * (s % 2), 150 - 250 * (s / 2), 0);
        // The first Button adds the BoxCollider and the second finds it and adds none; the slot
        // ends up with two UIButtonMessage, one for press and one for release.
        slot.Button(Trigger.OnPress, "SkillBtnOnPress").Button(Trigger.OnRelease, "SkillBtnOnRelease").With<SkillIconBtn>();
        GameObject skeleton = Obj("SkillSkeleton_" + s, slot);
        GameObject icon = Obj("SkillIcon", skeleton);
        Sprite("SkillLeftDoor", icon, "SkillDoor_Left");
        Sprite("SkillRightDoor", icon, "SkillDoor_Right");
        Sprite("SkillIcon", icon);
        Label("SkillLabel", icon);
        icon.Add<SkillIcon>();
        Obj("HelpButton", skeleton).Button(Trigger.OnClick, "BtnOnClick").With<SkillHelpBtn>();
        // The cells are named GridButton_0 to GridButton_8, so cell i lines up with the indices in
        // LockedCells.
        for (int i = 0; i < 9; i++) Prefabs.GridCell("GridButton_" + i, skeleton);
        List<bool> locks = new List<bool>();
        // locks[i] is true when i appears in row s; for s = 1 it is true at 2, 4, 6 and 8.
        for (int i = 0; i < 9; i++) locks.Add(System.Array.IndexOf(LockedCells[s], i) >= 0);
        skeleton.Add<Skeleton>(k =>
        {
            k.SkillIconName = "SkillIcon_" + SkillNames[s];
            k.SkillLabelName = SkillNames[s];
            k.LockGridList = locks;
            // A trigger sphere of radius 100 on the skeleton itself serves as its select collider.
            k.SkillSelectCollider = skeleton.Add<SphereCollider>(c => { c.radius = 100; c.isTrigger = true; });
        });
    }

    /// <summary>The combine tab: two cells, the result preview and the create button.</summary>
    static void CombineCells(GameObject ui)
    {
        // The combine tab sits at (0, -250) under its own UIAnchor.
        GameObject cover = Obj("SkillGridCover", ui, 0, -250, 0).With<UIAnchor>();
        for (int i = 0; i < 2; i++)
        {
            // These two cells reuse the names GridButton_0 and GridButton_1 from every skill grid,
            // so a command path must go through SkillGridCover to reach them.
            GameObject cell = Prefabs.GridCell("GridButton_" + i, cover);
            // The cells sit at x -100 and 0, the result at 200 and the create button at 300.
            cell.transform.localPosition = new Vector3(-100 + 100 * i, 0, 0);
            Sprite("GridBorder", cell, "Combine_Border");
            Sprite("CheckedBorder", cell, "Combine_Checked");
        }
        // A trigger box makes ResultMB a clickable widget; it shares its position with ResultBG.
        Obj("ResultMB", cover, 200, 0, 0).Box(1, 1, 1, true).With<UISprite>().With<ResultMB>();
        GameObject resultBg = Obj("ResultBG", cover, 200, 0, 0);
        Sprite("ResultBefore", resultBg, "Result_Before");
        Sprite("ResultAfter", resultBg, "Result_After");
        GameObject create = Obj("CreateBtn", cover, 300, 0, 0).Button(Trigger.OnClick, "BtnOnClick");
        Sprite("BG_Before", create, "Create_Microbattery_UNACTIVE");
        Sprite("BG_After", create, "Create_Microbattery_Button");
        GameObject prompt = Sprite("SpaceBarPrompt", cover, "PressSpaceToCreate");
        // The grid cover is made before CreateBtn because CreateBtn's init stores it.
        SkillGridCover gridCover = cover.Add<SkillGridCover>(c => c.SpaceBarPrompt = prompt.GetComponent<UISprite>());
        create.Add<CreateBtn>(c => { c.GridCover = gridCover; c.MyCollider = create.GetComponent<BoxCollider>(); });
    }

    /// <summary>The help panel: a text per skill with its cube bars, and a clickable circle per skill.</summary>
    static void Help(GameObject ui, GameObject uiCamera)
    {
        GameObject help = Obj("SkillHelp", ui, 400, 0, 0);
        // The four texts follow the order of SkillNames.
        foreach (string skill in new[] { "SkillPacketBurstText", "SkillChainsawText", "SkillDashText", "SkillHealText" })
        {
            GameObject text = Obj(skill, help);
            foreach (string label in new[] { "RedText", "BlueText", "YellowText", "DetailText", "SkillNameText" }) Label(label, text);
            Sprite("SkillIcon", text);
        }
        Label("SkillDefaultText", help, "Drag gems into a skill grid.");
        List<UISprite> circles = new List<UISprite>();
        List<ShowHelpSkillCircleBtn> controls = new List<ShowHelpSkillCircleBtn>();
        List<Spinning> spins = new List<Spinning>();
        for (int i = 0; i < 4; i++)
        {
            // The init lambda runs inside Add during this pass, so id is this circle's index, 0 to
            // 3.
            int id = i;
            GameObject circle = Sprite("SkillCircle_" + i, help, "SkillCircle");
            // The sphere is added before Button, which finds a collider and adds no BoxCollider,
            // so this sphere is the circle's only collider.
            SphereCollider sphere = circle.Add<SphereCollider>(c => { c.radius = 30; c.isTrigger = true; });
            circle.Button(Trigger.OnRelease, "BtnOnRelease");
            UIButtonColor colour = circle.Add<UIButtonColor>();
            // Each control's AllUIBtnColor gets only its own circle's UIButtonColor.
            controls.Add(circle.Add<ShowHelpSkillCircleBtn>(c => { c.SkillID = id; c.MySphereCollider = sphere; c.CameraTrans = uiCamera.transform; c.AllUIBtnColor.Add(colour); }));
            circles.Add(circle.GetComponent<UISprite>());
            // circles, controls and spins are filled together, so index i means the same circle in
            // each list.
            spins.Add(circle.Add<Spinning>(sp => sp.AxisToRotate = Spinning.Axis.Z));
        }
        help.Add<SkillHelp>(h =>
        {
            // Each bar fill and border is built with no parent and taken out as a prefab asset.
            h.RedBarFill = Prefab(Sprite("RedBarFill", null, "Bar_Fill"));
            h.BlueBarFill = Prefab(Sprite("BlueBarFill", null, "Bar_Fill"));
            h.YellowBarFill = Prefab(Sprite("YellowBarFill", null, "Bar_Fill"));
            h.RedBarBorder = Prefab(Sprite("RedBarBorder", null, "Bar_Border"));
            h.BlueBarBorder = Prefab(Sprite("BlueBarBorder", null, "Bar_Border"));
            h.YellowBarBorder = Prefab(Sprite("YellowBarBorder", null, "Bar_Border"));
            h.SelectedCircles = circles; h.SelectedCirclesControls = controls; h.SelectedCircleSpinAnimation = spins;
            // Invisible is white with alpha 0.
            h.VisibleCircleColor = Color.white; h.InvisibleCircleColor = new Color(1, 1, 1, 0);
            h.SkillStat_SpacingX = 40; h.SkillStat_SpacingY = -30; h.SkillStat_ColorOffset = -60;
        });
    }

    /// <summary>The box that shows a hovered gem's stats.</summary>
    static void Hover(GameObject ui)
    {
        GameObject hover = Obj("HoverStat", ui);
        Label("HoverLabel", hover);
        Sprite("HoverSprite", hover, "Hover_BG");
        Label("HoverColor", hover);
        Label("HoverTier", hover);
        List<Transform> icons = new List<Transform>();
        // The stat icons use their own names as sprite names, in the order Hp, Def, Move.
        foreach (string stat in new[] { "HpIcon", "DefIcon", "MoveIcon" }) icons.Add(Sprite(stat, hover, stat).transform);
        hover.Add<HoverStat>(h => h.HoverIcons = icons);
    }

    /// <summary>The tutorial panel that pages through its images the first time the inventory opens.</summary>
    static void TutorialPanel(GameObject ui)
    {
        // Made with With rather than Panel, so this panel has no FadeEffect.
        GameObject panel = Obj("TutorialPanel", ui).With<UIPanel>(p => p.alpha = 0);
        List<UISprite> images = new List<UISprite>();
        // Three images named TutorialImage0 to TutorialImage2, with sprites Tutorial_0 to
        // Tutorial_2, all at alpha 0.
        for (int i = 0; i < 3; i++) images.Add(Sprite("TutorialImage" + i, panel, "Tutorial_" + i, 0).GetComponent<UISprite>());
        // Both buttons target the panel, so NextImage and PrevImage reach the
        // SkillUI_TutorialControl added on it.
        GameObject next = Obj("NextBtn", panel).Button(Trigger.OnClick, "NextImage", panel);
        GameObject prev = Obj("PrevBtn", panel).Button(Trigger.OnClick, "PrevImage", panel);
        panel.Add<SkillUI_TutorialControl>(t => { t.MyPanel = panel.GetComponent<UIPanel>(); t.ImageList = images; t.NextBtnSprite = next; t.PrevBtnSprite = prev; });
    }
}
