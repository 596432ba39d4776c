/*
 * Runs menu, level-end, cheat, sound and debug-tool checks against loaded scenes, reading the
 * results from UI panels, audio sources, the log lines and the save file. Gems flattens the
 * inventory into "row,col COLOUR hp" strings in row-major order, so gem layouts can be compared
 * across a level change or reload. Some tests use singletons such as VolumeControl and
 * DBBCheckerScript, whose values outlive a scene load, and reset them where a later test would see
 * them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>Menu, level end, cheats, sound, and the debug tools (J21, J22, J24-J28).</summary>
public class LevelFlowTests
{
    static string SaveFile { get { return Path.Combine(Play.SaveFolder, "SaveGame.txt"); } }

    /// <summary>
    /// Walks rows, then columns, listing only occupied sockets, so an empty inventory yields an
    /// empty list.
    /// </summary>
    static List<string> Gems()
    {
        InventorySystem inv = InventorySystem.instance;
        List<string> gems = new List<string>();
        for (int r = 0; r < inv.RowSz; r++)
            for (int c = 0; c < inv.ColSz; c++)
                if (inv.GetSocketState(r, c) == GridBtn.SocketState.OCCUPIED)
                {
                    MicroBattery mb = inv.ChildGridBtns[r][c].FindMB_Sprite().GetComponent<MicroBattery>();
                    gems.Add(r + "," + c + " " + mb.ColourType + " " + mb.GetStat(MicroBattery.MicroBatteryStatsType.HP));
                }
        return gems;
    }

    static Vector3 PlayerPos { get { return Globals.PlayerObject.transform.position; } }

    [Fact]
    public void J21_StartMenuShowsPanelsSetsLanguageAndStartsTheTutorialAfresh()
    {
        Play.Level("StartMenu");
        Directory.CreateDirectory(Play.SaveFolder);
        // A non-empty save is written first so the test can see that starting the tutorial empties
        // it.
        File.WriteAllText(SaveFile, "-1 0 0 0 2 0 0\n");
        Play.Do("wait 0.1", "click CreditsBtn", "wait 1");
        Assert.Equal(1f, Play.Get<UIPanel>("CreditsPanel").alpha);
        Play.Do("click CreditsPanel/BackBtn", "wait 1");
        Assert.Equal(0f, Play.Get<UIPanel>("CreditsPanel").alpha);

        Play.Do("click OptionsBtn");
        Assert.True(Play.Find("OptionsPanel").activeSelf);
        UIPopupList list = Play.Get<UIPopupList>("OptionsPanel/LanguageList");
        Assert.Equal(new[] { "English", "Japanese" }, list.items);
        Play.Do("click OptionsPanel/LanguageList", "click OptionsPanel/LanguageList/Japanese", "wait 0.1");
        Assert.Null(Play.Find("OptionsPanel/LanguageList/English"));   // the list closes
        Assert.Equal("Japanese", Localization.instance.currentLanguage);
        Play.Do("click OptionsPanel/CloseOptionsBtn");
        Assert.False(Play.Find("OptionsPanel").activeSelf);

        Play.Do("click StartBtn", "wait 0.3");
        Assert.False(Play.Find("StartBtn").GetComponent<BoxCollider>().enabled);   // no second press during the fade
        Assert.Equal("StartMenu", Application.loadedLevelName);
        // At 0.3 s the menu is still loaded with the fade more than half in; one second later the
        // tutorial is running.
        Assert.True(Play.Get<UIPanel>("FadeScreen").alpha > 0.5f);
        Play.Do("wait 1");
        Assert.Equal("TutorialLevel", Application.loadedLevelName);
        // The fresh start leaves the save file empty and the inventory without gems.
        Assert.Equal("", File.ReadAllText(SaveFile));
        Assert.Empty(Gems());
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void J22_ReachingTheExitSavesShowsVictoryAndTheNextLevelRestoresTheGems()
    {
        Play.Level("TutorialLevel");
        Play.Do("wait 0.2");
        InventorySystem.instance.AddToInventory(MicroBattery.MicroBatteryColour.RED, 2, 0, 0, 1, 2);
        InventorySystem.instance.AddToInventory(MicroBattery.MicroBatteryColour.BLUE, 0, 0, 1, 3, 0);
        List<string> gems = Gems();
        Play.Teleport(270, 1);
        // Stepping onto the exit at (270, 1) writes a two-line save, shows the level-cleared
        // message and takes control from the player.
        Play.Do("key S 0.4", "wait 0.5");
        Assert.Equal(2, File.ReadAllLines(SaveFile).Length);
        Assert.True(Play.Said("Message: LevelCleared"));
        Assert.False(Globals.PlayerHasControl);
        Play.Do("wait 1");
        // Within a second the player is moved to (270, 3, -5); by 3.5 s its model has shrunk to
        // nothing and the win screen and victory music are up.
        Assert.True((PlayerPos - new Vector3(270, 3, -5)).magnitude < 0.01f);
        Play.Do("wait 2.5");
        Assert.Equal(Vector3.zero, Play.Find("Player/Main Character").transform.localScale);
        Assert.Equal(1f, Play.Get<UIPanel>("WinScreen/Panel").alpha);
        Assert.True(Play.Get<AudioSource>("BGMusicBox/Victory").isPlaying);

        Play.Do("click WinScreen/Panel/ContinueBtn", "wait 0.3");
        // Continue keeps the old level for 0.3 s, then loads Level3 with the same gems in the same
        // cells.
        Assert.Equal("TutorialLevel", Application.loadedLevelName);
        Play.Do("wait 0.5");
        Assert.Equal("Level3", Application.loadedLevelName);
        Assert.Equal(gems, Gems());

        // The last level leads back to the menu, with no level-cleared message.
        Driver.Lines.Clear();
        Play.Teleport(270, 1);
        Play.Do("key S 0.4", "wait 3.5", "click WinScreen/Panel/ContinueBtn", "wait 1");
        Assert.False(Play.Said("Message: LevelCleared"));
        Assert.Equal("StartMenu", Application.loadedLevelName);
    }

    [Fact]
    public void J24_CheatsWorkOnlyAfterTypingFuze()
    {
        Play.Level("TutorialLevel");
        // Before the cheat word, F4 adds no gems and Keypad6 leaves the player at x 0.
        Play.Do("wait 0.5", "key F4", "key Keypad6", "wait 0.1");
        Assert.Empty(Gems());
        Assert.Equal(0f, PlayerPos.x);

        // Typed as separate keys, F U Z E turns the cheats on; F4 then adds nine gems and Keypad9
        // toggles the inventory.
        Play.Do("key F", "key U", "key Z", "key E", "key F4", "wait 0.1");
        Assert.Equal(9, Gems().Count);
        Play.Do("key Keypad9");
        Assert.True(SkillUI.instance.ShowInventory);
        Play.Do("key Keypad9");
        Assert.False(SkillUI.instance.ShowInventory);

        Play.Do("key Keypad6", "wait 3");
        Assert.Equal("MonsterRoom", Globals.CurrentRoom.transform.parent.name);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Enemy"), e => e.GetComponent<CharacterStatus>().WasSpawned);
        Play.Do("key F12", "wait 2.5", "key F10", "wait 4");   // god mode while the charger and sword shielder attack
        CharacterStatus player = Globals.PlayerObject.GetComponent<CharacterStatus>();
        Assert.Equal(player.MaxHp, player.Hp);
        // With god mode switched off, F12 pressed twice with pauses ends with every wave of the
        // monster room killed.
        Play.Do("key F10", "key F12", "wait 2.5", "key F12", "wait 1.5");
        Assert.True(Spawner.instance.KilledAllWaves());
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Enemy"), e => e.GetComponent<CharacterStatus>().WasSpawned);
        Assert.True(Play.Said("Message: RoomCleared"));

        Play.Do("key Keypad6", "wait 1.5");
        Assert.Equal(RoomSpawnTrigger.RoomState.ENTERED, Globals.CurrentRoom.roomState);
        // F11 moves the checkpoint room from ENTERED to EXPLORED while KilledAllWaves is still
        // false.
        Play.Do("key F11", "wait 0.1");
        Assert.Equal("CheckpointRoom", Globals.CurrentRoom.transform.parent.name);
        Assert.Equal(RoomSpawnTrigger.RoomState.EXPLORED, Globals.CurrentRoom.roomState);   // doors open with its waves still on
        Assert.False(Spawner.instance.KilledAllWaves());
        Vector3 at = PlayerPos;   // where the checkpoint room's enemies pushed it
        // Keypad8 shifts the player 90 units along z into another checkpoint room, and Keypad2
        // brings it back to the same spot.
        Play.Do("key Keypad8");
        Assert.Equal(at + new Vector3(0, 0, 90), PlayerPos);
        Assert.Equal(90f, Globals.CurrentRoom.transform.parent.position.z);   // the second checkpoint room
        Play.Do("key Keypad2");
        Assert.True((at - PlayerPos).magnitude < 0.01f);
        Assert.Equal(0f, Globals.CurrentRoom.transform.parent.position.z);
        Assert.Empty(Driver.Errors);

        // F1 saves; with the cheat record on (Keypad7) the reloaded level gets it instead.
        Play.Do("key Keypad7", "key F1", "wait 0.2");
        Assert.Equal("TutorialLevel", Application.loadedLevelName);
        Assert.Equal(9, File.ReadAllLines(SaveFile).Length);
        Assert.Equal(new[] { "0,0 RED 2", "0,1 BLUE 0", "0,2 YELLOW 0", "0,3 RED 1" }, Gems());
        // Keypad7 is pressed again before F4 adds nine gems to the four, and F3 carries all 13
        // into Level3.
        Play.Do("key Keypad7", "key F4", "key F3", "wait 0.2");
        Assert.Equal("Level3", Application.loadedLevelName);
        Assert.Equal(13, Gems().Count);
    }

    [Fact]
    public void J25_SoundsFollowVolumeMusicCrossFadesAndLoopsStopByName()
    {
        Play.Level("TutorialLevel");
        VolumeControl v = VolumeControl.GetInstance();
        // The volumes are set inside try so the finally block can put both back to 1 for later
        // tests, even when an assert fails.
        try
        {
            v.SetSFXVolume(0.5f);
            v.SetBGVolume(0.4f);
            Play.Do("wait 1");
            Play.Teleport(18, 0);
            Play.Do("wait 0.2", "key Space", "wait 4");
            // Logged sounds carry their volume, so the room-change sound shows the 0.5 SFX volume.
            Assert.True(Play.Said("[sound] ChangeRoom (volume 0.5)"));
            Assert.True(Play.Said("[sound] MonsterRoom4, looped (volume 0)"));   // started in the silent middle
            AudioSource now = Play.Get<AudioSource>("BGMusicBox/MonsterRoom4");
            Assert.True(now.isPlaying);
            // After the cross-fade the new track plays at the 0.4 music volume and the checkpoint
            // room's track is stopped.
            Assert.Equal(0.4f, now.volume, 3);
            Assert.False(Play.Get<AudioSource>("BGMusicBox/CheckpointRoom2").isPlaying);

            Play.Teleport(180, 10);
            Play.Do("hold Space", "wait 1");
            // Holding Space at (180, 10) plays the hacking loop; releasing early stops it and
            // plays the failure sound.
            Assert.True(Play.Get<AudioSource>("SFXLoopBox/HackingProcess").isPlaying);
            Play.Do("release Space", "wait 0.1");
            Assert.False(Play.Get<AudioSource>("SFXLoopBox/HackingProcess").isPlaying);
            Assert.True(Play.Said("[sound] HackingFailed (volume 0.5)"));
        }
        finally
        {
            v.SetSFXVolume(1);
            v.SetBGVolume(1);
        }
    }

    [Fact]
    public void MusicBoxPlaysOnlyTheNamedTrackAndLoopBoxStopsByName()
    {
        Play.Level("TutorialLevel");
        Play.Do("wait 0.5");
        BGMusicBox music = BGMusicBox.instance;
        music.Play("PuzzleRoom1");
        Play.Do("wait 3.5");
        // After 3.5 s only the requested track plays, and asking for it again while it plays logs
        // nothing.
        Assert.Equal(new[] { "PuzzleRoom1" }, music.BGList.Where(b => b.AudioSrc.isPlaying).Select(b => b.name));
        Driver.Lines.Clear();
        music.Play("PuzzleRoom1");
        Play.Do("wait 3.5");
        Assert.Empty(Driver.Lines);

        SFXLoopBox loops = SFXLoopBox.instance;
        loops.Play("ChainsawLoop");
        loops.Play("HackingProcess");
        loops.Stop("ChainsawLoop");
        // Stopping one loop by name leaves the other playing, with looping set on its source.
        Assert.Equal(new[] { "HackingProcess" }, loops.LoopedSFXList.Where(b => b.AudioSrc.isPlaying).Select(b => b.name));
        Assert.True(loops.LoopedSFXList.Single(b => b.name == "HackingProcess").AudioSrc.loop);
    }

    [Fact]
    public void J26_WallCheckersMarkBlockedCellsAndAStarGoesAroundThem()
    {
        Play.Level("TesterWorld");
        // H runs the wall check that fills the 45-row grid, and G later logs the A* calculation.
        Play.Do("wait 0.3", "key H", "wait 0.1");
        List<List<bool>> walls = AStarWalls.instance.AStarWall;
        Assert.Equal(45, walls.Count);
        Assert.True(walls[30][14] && walls[31][15]);   // the pillar at (-8, 8): column z + 22.5, row x + 22.5
        Assert.False(walls[30][10] || walls[0][0]);

        AStar astar = Play.Get<AStar>("PathGrid");
        astar.StartPoint = new AStarNode(30, 10);
        astar.EndPoint = new AStarNode(30, 18);
        Play.Do("key G");
        Assert.True(Play.Said("AStarCalculation"));
        // CalculateAStar is private, so it is called through reflection with a start and an end
        // node.
        MethodInfo calc = typeof(AStar).GetMethod("CalculateAStar", BindingFlags.NonPublic | BindingFlags.Instance);
        List<AStarNode> path = (List<AStarNode>)calc.Invoke(astar, new object[] { astar.StartPoint, astar.EndPoint });
        // The path is returned end first, with the end node at index 0, so the length helper walks
        // it backwards from the start.
        Assert.True(path[0].ComparePosition(astar.EndPoint));
        Assert.All(path, n => Assert.False(walls[n.m_col][n.m_row]));
        // Some cell on row 14 lies off column 30, so the path steps sideways around the pillar.
        Assert.Contains(path, n => n.m_row == 14 && n.m_col != 30);
        // Each path is a chain of neighbouring cells from the start, and the shortest one: round the
        // pillar in 4 straight and 3 diagonal steps; round the block at columns 30-35, rows 20-25,
        // where open cells are reached again by cheaper routes, in 13.41.
        System.Func<List<AStarNode>, AStarNode, float> length = (steps, last) =>
        {
            // Each step must reach one of the eight neighbours of the previous cell; diagonal
            // steps cost 1.41 and straight ones 1.
            float cost = 0;
            for (int i = steps.Count - 1; i >= 0; i--)
            {
                Assert.True(System.Math.Abs(steps[i].m_col - last.m_col) <= 1 && System.Math.Abs(steps[i].m_row - last.m_row) <= 1);
                cost += steps[i].m_col != last.m_col && steps[i].m_row != last.m_row ? 1.41f : 1;
                last = steps[i];
            }
            return cost;
        };
        Assert.Equal(8.82f, length(path, astar.StartPoint), 2);
        AStarNode from = new AStarNode(29, 18);
        Assert.Equal(13.41f, length((List<AStarNode>)calc.Invoke(astar, new object[] { from, new AStarNode(35, 26) }), from), 2);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void J27_MouseOverAnEnemyShowsItsNameAndTheFrameRate()
    {
        Play.Level("TutorialLevel");
        Play.Do("wait 1");
        Play.Teleport(18, 0);
        Play.Do("wait 0.2", "key Space", "wait 3");
        GameObject tower = GameObject.FindGameObjectsWithTag("Enemy").First(e => e.name == "EnemyTowerShooter");
        Play.Do("aim " + tower.transform.position.x + " " + tower.transform.position.z);
        // The debug label names the object under the aimed point, and the FPS label reads 60 here.
        GUIText label = Play.Get<GUIText>("DEBUG GUI/MouseTarget");
        Assert.Equal("Mouse Target: EnemyTowerShooter", label.text);
        Assert.Equal("60 fps", Play.Get<GUIText>("DEBUG GUI/FPS").text);
        // Aiming at empty floor at (90, -15) resets the label to a dash.
        Play.Do("aim 90 -15");
        Assert.Equal("Mouse Target: -", label.text);

        // A target that dies under the mouse is cleared too.
        Play.Do("aim " + tower.transform.position.x + " " + tower.transform.position.z);
        tower.GetComponent<CharacterStatus>().TakeDamage(10000);
        Play.Do("wait 0.1");
        Assert.False(tower.activeSelf);
        Assert.Equal("Mouse Target: -", label.text);
        Assert.Null(Globals.MouseTarget);
    }

    [Fact]
    public void J28_BlockCubeFormsHidesUntouchedBlocksAndUnitHealthIsKeptInRange()
    {
        // IdsToSave is static, so it is cleared before loading so that it holds only this run's
        // ids.
        DBBCheckerScript.IdsToSave.Clear();
        Play.Level("TesterWorld");
        Play.Do("wait 0.1");
        List<GameObject> blocks = Driver.SceneObjects.Where(g => g.name.StartsWith("Block_")).ToList();
        // 1000 blocks are created, each with its own name, such as Block_99 at (2, 4.5, -2.5).
        Assert.Equal(1000, blocks.Select(b => b.name).Distinct().Count());
        Assert.Equal(new Vector3(2, 4.5f, -2.5f), Play.Find("Block_99").transform.position);

        Play.Do("key H", "wait 0.1");
        List<string> shown = blocks.Where(b => b.activeSelf).Select(b => b.name).ToList();
        Assert.Contains("Block_525", shown);   // where the player stood, at (0, 1, 0)
        Assert.DoesNotContain("Block_0", shown);
        // Pressing H hides each block whose id was not recorded, so the shown set matches
        // IdsToSave exactly.
        Assert.Equal(DBBCheckerScript.IdsToSave.Distinct().OrderBy(n => n), shown.OrderBy(n => n));
        Assert.Empty(Driver.Errors);

        GameUnitInformation unit = Play.Get<GameUnitInformation>("TestUnit");
        // Health set above range is clamped to 100 within a frame; 0 keeps the unit, while -1
        // removes it from the scene.
        unit.m_Health = 250;
        Play.Do("wait 0.1");
        Assert.Equal(100, unit.m_Health);
        unit.m_Health = 0;
        Play.Do("wait 0.1");
        Assert.NotNull(Play.Find("TestUnit"));
        unit.m_Health = -1;
        Play.Do("wait 0.1");
        Assert.Null(Play.Find("TestUnit"));
    }
}
