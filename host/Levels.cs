/*
 * Hooks a level builder into the driver and builds each level's objects by name. Build sends
 * TutorialLevel, Level3 and TesterWorld to the same Game method, which differs only in the level
 * handed to Rooms as the next one; TesterWorld also adds test tools. Game keeps an order so that
 * later steps can read earlier ones. Prefabs and Globals come first, then the player, cameras,
 * audio and skill effects, then UI Root and HUD, which Screens and Inventory read through static
 * fields, and the rooms come last.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using static Build;

/// <summary>
/// Builds each level's objects the way its scene and prefabs hold them: StartMenu, TutorialLevel
/// (also built for Level3) and TesterWorld (the same with the test tools). Application.LoadLevel
/// comes back here through the driver.
/// </summary>
public static partial class Levels
{
    public static void Install()
    {
        // The method group Build becomes the driver's builder, called with a level's name.
        Driver.LevelBuilder = Build;
        Driver.LevelNames = new[] { "StartMenu", "TutorialLevel", "Level3", "TesterWorld" };
    }

    public static void Build(string level)
    {
        switch (level)
        {
            case "StartMenu": StartMenu(); break;
            // The chain runs TutorialLevel to Level3 to StartMenu; TesterWorld also leads to
            // StartMenu.
            case "TutorialLevel": Game("Level3"); break;
            case "Level3": Game("StartMenu"); break;
            case "TesterWorld": Game("StartMenu"); TestTools(); break;
            // An unknown name logs an error and builds nothing.
            default: Debug.LogError("No level named " + level); break;
        }
    }

    /// <summary>
    /// Game sets these before Screens and Inventory, which parent their objects to them; before
    /// that they are null, or they still point at the last level's objects.
    /// </summary>
    static GameObject UIRoot, HUD;

    /// <summary>A game level: every object the scripts find by name, tag or path, then the rooms.</summary>
    static void Game(string nextLevel)
    {
        // Comes first because Player reads Prefabs.DeathEffect and Inventory reads
        // Prefabs.GridButton.
        Prefabs.Register();

        GameObject globals = Obj("Globals");
        globals.Add<Globals>();
        globals.Add<GameVariablesClass>(v => v.DashDistance = 10);
        // The method group FillMaterials serves as the init.
        globals.Add<CrystalTexturesScript>(FillMaterials);
        globals.Add<Hacks>();
        globals.Add<GlobalJumpFunction>();
        globals.Add<WallMeshHolder>(w =>
        {
            w.meshes = new Mesh[6];
            w.materials = new Material[6]; w.materialsInvis = new Material[6]; w.floorMaterial = new Material[6];
            // One wall mesh and three materials for each room type index 0 to 5, named after the
            // RoomType name: type X gives WallX, WallInvisX and FloorX.
            for (int i = 0; i < 6; i++)
            {
                string type = ((RoomLogic.RoomType)i).ToString();
                w.meshes[i] = new Mesh { name = "Wall" + type };
                w.materials[i] = Mat("Wall" + type); w.materialsInvis[i] = Mat("WallInvis" + type); w.floorMaterial[i] = Mat("Floor" + type);
            }
        });
        globals.Add<GridUnlock>();
        // Kept so that Rooms can receive it at the end.
        CheckpointUnlocker unlocker = globals.Add<CheckpointUnlocker>();
        Obj("Spawner").Add<Spawner>();
        Obj("QuestSystem").Add<QuestSystem>();
        Obj("ParticleSystemsHolder");
        // The argument depends on the loaded level's name: 2025 under TesterWorld, 0 for every
        // other level.
        Prefabs.Pool(Application.loadedLevelName == "TesterWorld" ? 2025 : 0);

        GameObject player = Player();
        Camera(player);
        Audio();
        SkillEffects();
        UIRoot = Obj("UI Root", null, 10000, 0, 0);
        // Must exist before Inventory, which looks it up under UI Root by the name "UICamera".
        Obj("UICamera", UIRoot, 0, 0, -10).With<Camera>().With<UICamera>();
        HUD = Obj("HUD", UIRoot);
        Screens();
        Inventory();

        Rooms(nextLevel, unlocker);
    }

    static void FillMaterials(object holder)
    {
        // GetFields() with no flags returns the public fields. Only fields whose type is exactly
        // Material are set, each to a material named after the field.
        foreach (FieldInfo f in holder.GetType().GetFields())
            if (f.FieldType == typeof(Material)) f.SetValue(holder, Mat(f.Name));
    }

    static GameObject Player()
    {
        // The player starts at (0, 1, 0) with drag 10 and a solid 1.5 by 2 by 1.5 box; mass is set
        // after Body, which has no mass parameter.
        GameObject player = Obj("Player", null, 0, 1, 0).Body(false, 10).Box(1.5f, 2, 1.5f, false);
        player.GetComponent<Rigidbody>().mass = 10;
        player.tag = "Player";
        // The player starts at full health, with Hp and MaxHp both 100.
        player.Add<CharacterStatus>(c => { c.Hp = c.MaxHp = 100; c.HasHealthBar = false; c.StandardDeathPrefab = Prefabs.DeathEffect; });
        player.Add<AllFlags>(f => { f.DestroyEnemyBulletsThatHitMe = true; f.EnemyCanDamage = true; });
        player.Add<WASDController>();
        player.Add<PlayerSpecificBehaviours>();
        player.Add<PlayerSkillSystem>();
        List<ParticleSystem> effects = new List<ParticleSystem>();
        // Six particle children with emission off; the list keeps the order of these names.
        foreach (string effect in new[] { "Poison", "SlowTarget1", "SlowTarget2", "SlowFloor1", "SlowFloor2", "DoubleDmg" })
            effects.Add(Obj(effect + "Particles", player).Add<ParticleSystem>(p => p.enableEmission = false));
        player.Add<PlayerStatusEffectParticles>(p => p.StatusParticles = effects);
        GameObject model = Obj("Main Character", player).Mesh("Player").With<Animator>();
        Obj("Body", model).With<Bobbing>();

        // The cursor and dash marker have no parent; the ice cube is a child of the player.
        Obj("3DCursor").Mesh("Cursor").With<Cursor3D>();
        Obj("DashMarker").Mesh("DashMarker");
        Obj("Icecube", player).Mesh("Ice").With<IcecubeScript>();
        Obj("Listener").Add<ListenerFollowPlayer>(l => l.PlayerTransform = player.transform);
        return player;
    }

    static void Camera(GameObject player)
    {
        GameObject holder = Obj("CameraHolder", null, 0, 30, -20);
        holder.tag = "CameraHolder";
        holder.Add<CameraScript>();
        holder.Add<DungeonCrawlerCameraWithJump>(d => d.target = player);
        GameObject cam = Obj("Main Camera", holder).With<Camera>().With<CameraShake>();
        cam.tag = "MainCamera";
        // The minimap camera is orthographic with size 50 at height 150, and its marker sits at
        // height 101.
        Obj("MinimapCamera", null, 0, 150, 0).With<Camera>(c => { c.orthographic = true; c.orthographicSize = 50; }).With<FollowThePlayer>();
        Obj("MinimapMe", null, 0, 101, 0).Mesh("MinimapMe");

        GameObject debug = Obj("DEBUG GUI");
        Obj("MouseTarget", debug).Add<GUIText>(t => t.text = "Mouse Target: -");
        Obj("FPS", debug).With<FPSCounter>();
    }

    static void Audio()
    {
        GameObject sfx = Obj("SFX_List");
        // One clip for each SFX_List.SFX_Name, in the order Enum.GetNames returns them, which is
        // by underlying value.
        sfx.Add<SFX_List>(s => { foreach (string n in Enum.GetNames(typeof(SFX_List.SFX_Name))) s.ListOfSFX.Add(Clip(n)); });

        GameObject music = Obj("BGMusicBox");
        BGMusicBox box = music.Add<BGMusicBox>();
        // Eight songs, each a SoundBox child of BGMusicBox, added to BGList in this order.
        foreach (string song in new[] { "CheckpointRoom2", "MonsterRoom1", "MonsterRoom2", "MonsterRoom3", "MonsterRoom4", "PuzzleRoom1", "ChaosRoom", "Victory" })
            box.BGList.Add(SoundBox(song, music));

        GameObject loops = Obj("SFXLoopBox");
        SFXLoopBox loopBox = loops.Add<SFXLoopBox>();
        loopBox.LoopedSFXList.Add(SoundBox("ChainsawLoop", loops));
        loopBox.LoopedSFXList.Add(SoundBox("HackingProcess", loops));

        GameObject ambience = Obj("LoopMusicBox");
        ambience.Add<LoopMusicBox>(l => l.LoopList.Add(SoundBox("Ambience", ambience)));
    }

    /// <summary>The skills' effects that follow the player.</summary>
    static void SkillEffects()
    {
        Obj("ChainSaw").Mesh("ChainSaw").With<Animator>().With<ChainsawAnimation>();
        GameObject inner = Obj("ChainsawInner").With<ChainsawInnerScript>();
        Obj("ChainSaw_InnerPiece", inner).Mesh("ChainSawInner").With<Animator>();
        GameObject particle = Obj("ChainsawParticle").With<ChainsawParticlePosition>();
        Obj("Sparks", particle).With<ParticleSystem>();
        GameObject burst = Obj("PacketBurstEffect").With<PacketBurstAniScript>();
        Obj("GameObject", burst).Mesh("PacketBurstRing");
        Obj("Packet Buster", burst).Mesh("PacketBuster").With<PacketburstRotation>();
        Obj("HealingEffect").With<ParticleSystem>().With<HealingEffectScript>();
        GameObject ddos = Obj("DDOSZone").Mesh("DDOS").With<DDOSScript>();
        // The DDOS zone is flattened to 5 by 0.1 by 5 and its renderer starts off.
        ddos.transform.localScale = new Vector3(5, 0.1f, 5);
        ddos.GetComponent<MeshRenderer>().enabled = false;
    }

    /// <summary>HUD, prompts, messages and the pause, death and win screens.</summary>
    static void Screens()
    {
        GameObject pause = Obj("PauseScreen", UIRoot);
        GameObject panel = Panel("Panel", pause, 0);
        // The three sub-panels start at alpha 0, each with its own FadeEffect.
        GameObject howTo = Panel("HowToPlay", pause, 0), options = Panel("Options", pause, 0), quit = Panel("AreYouSureQuit", pause, 0);
        GameObject howToBtn = Obj("HowToPlayBtn", panel).Button(UIButtonMessage.Trigger.OnClick, "ShowThePanel");
        howToBtn.Add<ShowPanel>(s => s.PanelToShow = howTo.GetComponent<UIPanel>());
        GameObject optionsBtn = Obj("OptionsBtn", panel).Button(UIButtonMessage.Trigger.OnClick, "ShowThePanel");
        optionsBtn.Add<ShowPanel>(s => s.PanelToShow = options.GetComponent<UIPanel>());
        GameObject quitBtn = Obj("QuitBtn", panel).Button(UIButtonMessage.Trigger.OnClick, "BtnOnClick").With<QuitGame>();
        // Only How To Play and Options get a back button; the quit panel gets Yes and No from
        // ConfirmDialog.
        foreach (GameObject sub in new[] { howTo, options })
            Obj("BackBtn", sub).Button(UIButtonMessage.Trigger.OnClick, "HideThePanel").Add<HidePanel>(h => h.PanelToHide = sub.GetComponent<UIPanel>());
        ConfirmDialog(quit);
        List<BoxCollider> pauseButtons = new List<BoxCollider>();
        foreach (GameObject b in new[] { howToBtn, optionsBtn, quitBtn })
        {
            // The pause buttons' colliders start off, so UICamera cannot hit them until
            // ToggleColliders enables them.
            b.GetComponent<BoxCollider>().enabled = false;
            pauseButtons.Add(b.GetComponent<BoxCollider>());
        }
        pause.Add<PauseScreenScript>();
        pause.Add<ToggleColliders>(t => t.ListToEnable = pauseButtons);

        GameObject death = Obj("DeathScreen", UIRoot).With<ScreenTween>();
        // The respawn and continue buttons have only a trigger box and their script; no
        // UIButtonMessage is added.
        Obj("RespawnBtn", Obj("Panel", death).With<UIPanel>(p => p.alpha = 0)).Box(1, 1, 1, true).With<DeathRespawn>();
        GameObject win = Obj("WinScreen", UIRoot).With<ScreenTween>();
        Obj("ContinueBtn", Obj("Panel", win).With<UIPanel>(p => p.alpha = 0)).Box(1, 1, 1, true).With<VictoryScript>();

        Panel("PromptJumpScreen", HUD, 0);
        Obj("PressI", Panel("PromptCheckpointScreen", HUD, 0)).With<UIFilledSprite>();
        Obj("FadeScreen", UIRoot).With<UIPanel>(p => p.alpha = 0).With<FadeScreen>();

        GameObject flash = Obj("FlashMessages", HUD).With<FlashInMsg>();
        // One sprite for each FlashInMsg.MessageContent name, using that name as the sprite, at
        // alpha 0.
        foreach (string m in Enum.GetNames(typeof(FlashInMsg.MessageContent))) Sprite(m, flash, m, 0);

        GameObject messages = Panel("MessageSystem", HUD, 0);
        Label("TextContent", messages);
        Sprite("PromptMessage", messages, "PressSpace");
        messages.Add<MessageSystem>();

        GameObject effects = Obj("StatusEffects", HUD);
        List<UISprite> icons = new List<UISprite>();
        foreach (string e in new[] { "Electrocution", "Slow", "FogOfWar", "EnemyRegen", "DefenceWeakened", "Regen" })
            icons.Add(Sprite(e + "Icon", effects, e).GetComponent<UISprite>());
        // Also kept in the list for StatusEffectUpdater, in the order these names are written.
        icons.ForEach(i => i.enabled = false); // hidden until an effect shows them
        effects.Add<StatusEffectUpdater>(s => s.StatusSprite = icons);

        GameObject hp = Obj("HpBar", HUD);
        hp.Add<HpBar>(h =>
        {
            // The fill and text objects are built inside the init, so they exist before HpBar
            // holds them.
            h.Bar = Obj("HpFill", hp).Add<UIFilledSprite>();
            h.Text = Label("HpText", hp).GetComponent<UILabel>();
        });
    }

    /// <summary>The confirm panel: yes sends the requested method to its target, no only hides it.</summary>
    static void ConfirmDialog(GameObject panel)
    {
        panel.Add<ConfirmScreen>(c => c.MessageLabel = Label("Message", panel).GetComponent<UILabel>());
        // Both buttons target the panel, so Confirm and Cancel reach the ConfirmScreen on it.
        Obj("YesBtn", panel).Button(UIButtonMessage.Trigger.OnClick, "Confirm", panel);
        Obj("NoBtn", panel).Button(UIButtonMessage.Trigger.OnClick, "Cancel", panel);
    }

    /// <summary>TesterWorld's tools: the path grid, the block cube and a unit with health.</summary>
    static void TestTools()
    {
        Obj("PathGrid").With<AStarWalls>().With<AStar>();
        // The block is a trigger cube of 0.5 taken out as a prefab, which DDBFormerScript
        // receives.
        GameObject block = Prefab(Obj("Block").Mesh("Block").Box(0.5f, 0.5f, 0.5f, true).With<DBBCheckerScript>());
        Obj("BlockCube").Add<DDBFormerScript>(d => d.Prefab = block);
        // Health starts at 150 with a maximum of 100.
        Obj("TestUnit", null, -10, 1, -10).Add<GameUnitInformation>(u => { u.m_Health = 150; u.m_MaxHealth = 100; });    // kept to its maximum
        Obj("FallenUnit", null, -12, 1, -10).Add<GameUnitInformation>(u => { u.m_Health = -10; u.m_MaxHealth = 100; });  // destroyed
    }
}
