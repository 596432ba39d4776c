/*
 * Checks the drag-and-drop inventory and skill grids from the UI side, reading gem colours through
 * the MB_Sprite child of each grid cell and the per-skill colour counts in the game variables.
 * Most tests start from OpenWithGems, which loads the tutorial, opens the inventory at the first
 * checkpoint and adds a known set of nine gems, so cell numbers in the asserts refer to that
 * layout. Saving is checked both through keys and through SaveLoadGame directly.
 */
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using Colour = MicroBattery.MicroBatteryColour;

/// <summary>The inventory, the skill grids, combining, grid unlocks and saving.</summary>
public class InventoryTests
{
    static string SaveFile { get { return Path.Combine(Play.SaveFolder, "SaveGame.txt"); } }


    /// <summary>Starts the level (Play.Level leaves no save), opens the inventory at the start room's checkpoint
    /// and adds the F4 gems: cells 0-8 hold red HP, HP, move; blue move, move, def; yellow def, def, HP.</summary>
    static void OpenWithGems()
    {
        Play.Level("TutorialLevel");
        // Walking up for 0.6 s reaches the start room's checkpoint and Space opens the inventory;
        // F U Z E enables the cheat keys so F4 can add the gems.
        Play.Do("wait 0.5", "key W 0.6", "wait 0.2", "key Space", "wait 0.2", "key F", "key U", "key Z", "key E", "key F4");
        Assert.True(SkillUI.instance.ShowInventory);
    }

    static MicroBattery Gem(string cell)
    {
        GameObject go = Play.Find(cell + "/MB_Sprite");
        // Null when the cell holds no gem, which the asserts use to check that a cell is empty.
        return go == null ? null : go.GetComponent<MicroBattery>();
    }

    /// <summary>
    /// Prefixes for cell N of the inventory and of skill slots 0 and 1; skill grids are 3 by 3, so
    /// cell N sits at row N / 3, column N % 3.
    /// </summary>
    const string Inv = "Inventory/GridButton_", S0 = "SkillIconBtn_0/SkillSkeleton_0/GridButton_", S1 = "SkillIconBtn_1/SkillSkeleton_1/GridButton_";

    [Fact]
    public void J14_GemsMoveBetweenGridsAndSetSkillAndPlayerStats()
    {
        OpenWithGems();
        GameVariablesClass vars = Globals.GameVariables;

        // Three reds in a row of the PacketBurst grid: 3 + 1 for the row.
        Play.Do("drag " + Inv + "0 " + S0 + "3", "drag " + Inv + "1 " + S0 + "4", "drag " + Inv + "2 " + S0 + "5", "wait 0.1");
        Assert.Equal(4, vars.PacketBurstRedCube);

        // Shift-click places into the chosen skill's grid (Chainsaw), skipping its locked cells.
        Play.Do("click SkillIconBtn_1/SkillSkeleton_1/HelpButton", "hold LeftShift");
        foreach (int i in new[] { 3, 4, 5, 6, 7 }) Play.Do("click " + Inv + i);
        Play.Do("release LeftShift", "wait 3");
        Assert.Equal(Colour.BLUE, Gem(S1 + "0").ColourType);
        Assert.Equal(Colour.YELLOW, Gem(S1 + "7").ColourType);
        Assert.Null(Gem(Inv + "7"));
        Assert.Equal(3, vars.ChainSawBlueCube);
        Assert.Equal(2, vars.ChainSawYellowCube);

        // HP 2, defence 3, move 3 are level 1 each.
        CharacterStatus player = Globals.PlayerObject.GetComponent<CharacterStatus>();
        Assert.Equal(110, player.MaxHp);
        Assert.Equal(1, player.TempDefense);
        Assert.Equal(125, WASDController.speed);
        Assert.Equal("1", Play.Get<UILabel>("StatusBar/DefStatBar/StatBarValue").text);

        // Dropping on an occupied cell swaps; a locked cell refuses the gem.
        Play.Do("drag " + Inv + "8 " + S0 + "3", "drag " + Inv + "8 " + S0 + "0", "wait 0.1");
        Assert.Equal(Colour.YELLOW, Gem(S0 + "3").ColourType);
        Assert.Equal(Colour.RED, Gem(Inv + "8").ColourType);
        Assert.Null(Gem(S0 + "0"));
        // Losing a red also breaks the row of three, so the red count drops from 4 to 2.
        Assert.Equal(2, vars.PacketBurstRedCube);
        Assert.Equal(1, vars.PacketBurstYellowCube);

        Play.Do("hover " + Inv + "8", "wait 0.1");
        Assert.Equal("Red+", Play.Get<UILabel>("HoverStat/HoverColor").text);
        Assert.Contains("+ 1", Play.Get<UILabel>("HoverStat/HoverLabel").text);

        // A gem from a skill grid swaps with an occupied inventory cell, and that grid counts the gem it gets.
        Play.Do("drag " + S1 + "0 " + Inv + "8", "wait 0.1");
        Assert.Equal(Colour.RED, Gem(S1 + "0").ColourType);
        Assert.Equal(1, vars.ChainSawRedCube);
        Play.Do("drag " + S1 + "0 " + Inv + "8", "wait 0.1");
        Assert.Equal(3, vars.ChainSawBlueCube);

        // Sort: the old red at 8 joins the new reds, then blues, then yellows.
        Play.Do("key F4", "click SortBtn");
        Assert.Equal(Colour.RED, Gem(Inv + "3").ColourType);
        Assert.Equal(Colour.BLUE, Gem(Inv + "4").ColourType);
        Assert.Equal(Colour.YELLOW, Gem(Inv + "9").ColourType);

        // The set-gem tab opens the skill-grid door again while it is still closing.
        Play.Do("click SkillModeBtn", "wait 0.1", "click GridModeBtn", "wait 0.6");
        Assert.Equal(0f, DoorITweenMaster.instance.SkillGridDoorFloatState);

        // Set-skill tab: the slots take presses, and dragging one onto another swaps their skills.
        Play.Do("click SkillModeBtn", "wait 0.6");
        Assert.True(Play.Get<BoxCollider>("SkillIconBtn_0").enabled);
        Assert.Equal(1f, DoorITweenMaster.instance.SkillGridDoorFloatState);
        Play.Do("drag SkillIconBtn_0 SkillIconBtn_2", "wait 0.1");
        // Dragging slot 0 onto slot 2 puts skeleton 2 in slot 0, and the skill bar icons follow.
        Assert.Equal(2, SkillUI.instance.SkillIconBtns[0].ChildSkeleton.SkeletonID);
        Assert.Equal("SkillIcon_Dash", Play.Get<UISprite>("SkillBar/ActiveSet/Skill0").spriteName);
        Assert.Equal("SkillIcon_PacketBurst", Play.Get<UISprite>("SkillBar/ActiveSet/Skill2").spriteName);

        Play.Do("key Escape", "wait 0.6");
        Assert.False(SkillUI.instance.ShowInventory);
        Assert.False(Globals.IsGamePaused);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void J15_CombineMergesMatchingGemsOnly()
    {
        OpenWithGems();
        Play.Do("click CombineModeBtn", "drag " + Inv + "0 SkillGridCover/GridButton_0", "drag " + Inv + "3 SkillGridCover/GridButton_1", "wait 0.1");
        // A red in one combine cell and a blue in the other shows the wrong-colour button, and
        // Create leaves both gems in place.
        Assert.Equal("Create_Microbattery_WrongColour_Button", Play.Get<UISprite>("SkillGridCover/CreateBtn/BG_Before").spriteName);
        Play.Do("click SkillGridCover/CreateBtn");
        Assert.False(Play.Said("Combined"));
        Assert.Equal(Colour.BLUE, Gem("SkillGridCover/GridButton_1").ColourType);

        // The blue goes back to cell 3 and a shift-click sends the red move gem from cell 2 into
        // the free combine cell.
        Play.Do("drag SkillGridCover/GridButton_1 " + Inv + "3", "hold LeftShift", "click " + Inv + "2", "release LeftShift", "click SkillGridCover/CreateBtn");
        Assert.True(Play.Said("[sound] Combined"));
        Assert.Null(Gem("SkillGridCover/GridButton_0"));
        Assert.Null(Gem("SkillGridCover/GridButton_1"));
        // Both combine cells empty and one gem with stats {1, 0, 1} and level 2 appears in
        // inventory cell 0.
        MicroBattery merged = Gem(Inv + "0");
        Assert.Equal(Colour.RED, merged.ColourType);
        Assert.Equal(new[] { 1, 0, 1 }, merged.Stats);
        Assert.Equal(2, merged.GetLevel());
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void J16_SkillGridTriggerUnlocksACellInEveryGrid()
    {
        Play.Level("TutorialLevel");
        // Cells 6, 8, 4 and 5 of grids 0 to 3, that is (2, 0), (2, 2), (1, 1) and (1, 2) by row N
        // / 3 and column N % 3.
        int[] unlocked = { 6, 8, 4, 5 };
        Play.Do("wait 0.5");
        Assert.Equal(GridBtn.SocketState.INVALID, InventorySystem.instance.AllSkeletons[2].GetSocketState(1, 1));

        Play.Teleport(170, -3);
        Play.Do("key S 0.5", "wait 0.2", "key W 0.5", "key S 0.5");
        for (int s = 0; s < 4; s++)
        {
            Skeleton grid = InventorySystem.instance.AllSkeletons[s];
            Assert.Equal(GridBtn.SocketState.EMPTY, grid.GetSocketState(unlocked[s] / 3, unlocked[s] % 3));
            Assert.True(grid.ChildGridBtns[unlocked[s] / 3][unlocked[s] % 3].GetComponent<BoxCollider>().enabled);
        }
        // Walking in again unlocks nothing more.
        Assert.Equal(1, GridUnlock.Instance.CurrLv);
        Assert.Equal(GridBtn.SocketState.INVALID, InventorySystem.instance.AllSkeletons[0].GetSocketState(2, 2));
        Assert.False(Play.Said("SkillGridUpgraded"));

        // The upgrade message appears only once the player uses the checkpoint at (0, 8) with
        // Space.
        Play.Teleport(0, 8);
        Play.Do("wait 0.2", "key Space");
        Assert.True(Play.Said("Message: SkillGridUpgraded"));
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void J23_F7F8AndLevelChangeRestoreGemsToTheirCells()
    {
        OpenWithGems();
        // F7 is pressed with red in Chainsaw cell 0 and yellow in inventory cell 20; after both
        // gems are dragged back, F8 returns them to those cells.
        Play.Do("drag " + Inv + "0 " + S1 + "0", "drag " + Inv + "8 " + Inv + "20", "key F7");
        Play.Do("drag " + S1 + "0 " + Inv + "0", "drag " + Inv + "20 " + Inv + "8", "key F8");
        Assert.Equal(Colour.RED, Gem(S1 + "0").ColourType);
        Assert.Equal(Colour.YELLOW, Gem(Inv + "20").ColourType);
        Assert.Null(Gem(Inv + "0"));
        Assert.Null(Gem(Inv + "8"));

        // F1 reloads the level, and the gems come back in the cells they held, with inventory cell
        // 20 keeping stats {1, 0, 0}.
        Play.Do("key F1", "wait 0.5");
        Assert.False(SkillUI.instance.ShowInventory);
        Assert.Equal(Colour.RED, Gem(S1 + "0").ColourType);
        Assert.Equal(Colour.BLUE, Gem(Inv + "3").ColourType);
        Assert.Equal(new[] { 1, 0, 0 }, Gem(Inv + "20").Stats);
        Assert.Null(Gem(Inv + "8"));
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void SaveClearLoad_RestoresSameGemsToSameCells()
    {
        Play.Level("TutorialLevel");
        Play.Do("wait 0.5");
        InventorySystem inv = InventorySystem.instance;
        // After the colour come three stats, then row and column, so the blue gem lands at (4, 4),
        // which is inventory cell 24 with five cells per row.
        inv.AddToInventory(Colour.BLUE, 2, 3, 4, 4, 4);
        // The first argument picks skill grid 3, and row 2, column 2 is its cell 8.
        inv.AddToSkeleton(3, Colour.YELLOW, 0, 5, 1, 2, 2);
        SaveLoadGame.GetInstance().Save();
        Assert.True(File.Exists(SaveFile));
        // Clearing empties both the inventory cell and the grid cell, so the load below must
        // rebuild them.
        SkillUI.instance.ClearInventoryNSkeletons();
        Assert.Equal(GridBtn.SocketState.EMPTY, inv.GetSocketState(4, 4));
        Assert.Null(Gem("SkillIconBtn_3/SkillSkeleton_3/GridButton_8"));

        SaveLoadGame.GetInstance().Load();
        Assert.Equal(GridBtn.SocketState.OCCUPIED, inv.GetSocketState(4, 4));
        Assert.Equal(Colour.BLUE, Gem(Inv + "24").ColourType);
        Assert.Equal(new[] { 2, 3, 4 }, Gem(Inv + "24").Stats);
        Assert.Equal(GridBtn.SocketState.OCCUPIED, inv.AllSkeletons[3].GetSocketState(2, 2));
        Assert.Equal(new[] { 0, 5, 1 }, Gem("SkillIconBtn_3/SkillSkeleton_3/GridButton_8").Stats);
        Assert.Equal(Colour.YELLOW, Gem("SkillIconBtn_3/SkillSkeleton_3/GridButton_8").ColourType);
    }
}
