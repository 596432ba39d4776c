/*
 * Lays out a level's rooms, each on a grid cell set by its index along x and its row along z. Room
 * gives every room the same skeleton: RoomLogic with four door statuses, a spawn trigger with
 * minimap tiles, four camera-trigger sides from Side, a floor, pillars and spawn points SP1 to
 * SP4. Rooms and PuzzleRoom then add checkpoints, skill-grid triggers, traps and the exit. Rooms
 * ends by filling the CheckpointUnlocker's two parallel arrays, so checkpoints[i] pairs with
 * storyUnlocks[i].
 */
using System.Collections.Generic;
using UnityEngine;
using static Build;
using Door = RoomLogic.DoorStatus;

/// <summary>
/// The rooms of a game level, 90 units apart along x and z as the keypad warps assume, each named
/// after its spawn data file: the start room with its hacked checkpoint, a monster room, a checkpoint
/// room to hack with a second one through its top door, and a room with the traps, puzzles, crystals,
/// zones, text triggers and the level exit; the skill-grid triggers stand in the order the player
/// reaches them.
/// </summary>
public static partial class Levels
{
    /// <summary>
    /// DoorDistance is how far each camera-trigger side sits from the room centre, inside the
    /// floor's 25-unit half-width.
    /// </summary>
    public const float RoomSpacing = 90, DoorDistance = 20;

    static void Rooms(string nextLevel, CheckpointUnlocker unlocker)
    {
        // A root object 50 units below the floors.
        Obj("HelpTextModel", null, 0, -50, 0).Mesh("HelpText");

        // Index 0 puts the start room at the origin with a door only on its right.
        GameObject start = Room("StartPoint", 0, Door.NODOOR, Door.NODOOR, Door.NODOOR, Door.MONSTERROOM);
        // This checkpoint gets CheckPointScript alone and is left out of unlocker.checkpoints.
        Checkpoint(start, 0, 10).With<CheckPointScript>();

        Room("MonsterRoom", 1, Door.NODOOR, Door.NODOOR, Door.CHECKPOINTROOM, Door.CHECKPOINTROOM);

        // Index 2 puts this room at x = 180.
        GameObject checkpointRoom = Room("CheckpointRoom", 2, Door.CHECKPOINTROOM, Door.NODOOR, Door.MONSTERROOM, Door.TREASUREROOM);
        Checkpoint(checkpointRoom, 0, 10).With<CheckPointScript>();
        GridTrigger(checkpointRoom, -10, -10, 1);
        // Room's loop puts SP1 at i = 1, odd so x = -12, and i <= 2 so z = 12, the same spot as
        // this zone.
        Obj("EnemyRegenZone", checkpointRoom, -12, 1, 12).Box(4, 4, 4, true).With<AOE_Regen>(r => r.ReverseToAffectEnemy = true);   // where SP1's tower stands

        // Row 1 puts this copy at (180, 0, 90), straight past the top door of the room below it;
        // its only door is on its bottom.
        GameObject nextCheckpointRoom = Room("CheckpointRoom", 2, Door.NODOOR, Door.CHECKPOINTROOM, Door.NODOOR, Door.NODOOR, 1);
        Checkpoint(nextCheckpointRoom, 0, 10).With<CheckPointScript>();
        // Grid levels rise in the order the rooms are reached: 1 and 2 here, 3 and 4 in the puzzle
        // room.
        GridTrigger(nextCheckpointRoom, -10, -10, 2);

        // Index 3 puts the puzzle room at x = 270.
        GameObject puzzleRoom = Room("PuzzleRoom", 3, Door.NODOOR, Door.NODOOR, Door.CHECKPOINTROOM, Door.NODOOR);
        GameObject story = PuzzleRoom(puzzleRoom, nextLevel);
        unlocker.checkpoints = new[] { checkpointRoom, nextCheckpointRoom, puzzleRoom };
        // Only index 1 has a story trigger, so the puzzle room's story is paired with the upper
        // checkpoint room.
        unlocker.storyUnlocks = new GameObject[] { null, story, null };
    }

    /// <summary>A room 90 units along x per index and along z per row.</summary>
    static GameObject Room(string name, int index, Door top, Door bottom, Door left, Door right, int row = 0)
    {
        // For example index 2 and row 1 give (180, 0, 90).
        GameObject room = Obj(name, null, index * RoomSpacing, 0, row * RoomSpacing);
        room.Add<RoomLogic>(r => { r.TopDoor = top; r.BottomDoor = bottom; r.LeftDoor = left; r.RightDoor = right; });

        GameObject trigger = Obj("RoomSpawnTrigger", room).With<RoomSpawnTrigger>();
        // The "RoomChecker" tag is set on the spawn trigger, not on the room.
        trigger.tag = "RoomChecker";
        // The minimap tile and door markers sit 100 units above the room.
        Obj("MinimapPlane", trigger, 0, 100, 0).Mesh("MinimapTile");
        // Gives the four markers MinimapTop, MinimapBottom, MinimapLeft and MinimapRight, all
        // inactive.
        foreach (string side in new[] { "Top", "Bottom", "Left", "Right" })
            Obj("Minimap" + side, trigger, 0, 100, 0).Mesh("MinimapDoor").SetActive(false);

        GameObject triggers = Obj("CameraTriggers", room);
        // dx and dz are unit steps: top is (0, 1), left is (-1, 0).
        Side(triggers, "CameraTriggerTop", CameraScript.CameraDirection.UP, 0, 1);
        Side(triggers, "CameraTriggerBottom", CameraScript.CameraDirection.DOWN, 0, -1);
        Side(triggers, "CameraTriggerLeft", CameraScript.CameraDirection.LEFT, -1, 0);
        Side(triggers, "CameraTriggerRight", CameraScript.CameraDirection.RIGHT, 1, 0);

        GameObject empty = Obj("EmptyRoom", room);
        // Centred at y = -0.5 with height 1, the floor's top surface lies at y = 0.
        Obj("Floor", empty, 0, -0.5f, 0).Mesh("Floor").Box(50, 1, 50, false);
        Obj("Pillar", empty, -8, 1, 8).Mesh().Box(2, 4, 2, false).With<WallScript>().With<AllFlags>(BulletStopper);
        // The second pillar is the same as the first, mirrored to x = 8 and parented under a
        // TransWalls object.
        Obj("Pillar", Obj("TransWalls", empty), 8, 1, 8).Mesh().Box(2, 4, 2, false).With<WallScript>().With<AllFlags>(BulletStopper);

        // Spawn points trace as i = 1 (-12, 12), 2 (12, 12), 3 (-12, -12), 4 (12, -12).
        for (int i = 1; i <= 4; i++)
            Obj("SP" + i, room, (i % 2 == 0 ? 12 : -12), 1, (i > 2 ? -12 : 12));
        return room;
    }

    /// <summary>
    /// Passed as the configure action to With&lt;AllFlags&gt;, so walls, pillars and doors stop
    /// bullets from both sides.
    /// </summary>
    static void BulletStopper(AllFlags f)
    {
        f.DestroyPlayerBulletsThatHitMe = true;
        f.DestroyEnemyBulletsThatHitMe = true;
    }

    /// <summary>A door side: its trigger (on where RoomLogic opens a door), the wall shown where
    /// there is none, and the door models RoomLogic picks from.</summary>
    static void Side(GameObject parent, string name, CameraScript.CameraDirection dir, int dx, int dz)
    {
        // For the right side dx = 1 gives a 6x4x6 trigger at (20, 1, 0).
        GameObject side = Obj(name, parent, dx * DoorDistance, 1, dz * DoorDistance).Box(6, 4, 6, true);
        side.tag = "CameraTrigger";
        // The collider starts disabled, so the trigger does nothing until something enables it.
        side.GetComponent<BoxCollider>().enabled = false;
        side.Add<CameraTrigger>(c => c.dir = dir);
        // Top and bottom sides (dx = 0) get a wall 50 wide along x and 2 deep; left and right get
        // it 2 by 50, spanning the floor.
        float sx = dx == 0 ? 50 : 2, sz = dx == 0 ? 2 : 50;
        // The wall sits 4 units past the trigger along the same axis, under a NoDoor child.
        Obj("Wall", Obj("NoDoor", side), dx * 4, 0, dz * 4).Mesh().With<AllFlags>(BulletStopper).Box(sx, 4, sz, false);
        Obj("NoDoorChaos", side).SetActive(false);
        // A door model stops bullets where the wall stands, as a trigger the player passes through.
        foreach (string door in new[] { "Red_Door", "Blue_Door", "White_Door", "Door_Orange", "Door_Green", "Door_Purple" })
            Obj(door, side, dx * 4, 0, dz * 4).Mesh(door).With<Animator>().Box(sx, 4, sz, true).With<AllFlags>(BulletStopper).SetActive(false);
        Obj("StupidLight", side);
    }

    /// <summary>A checkpoint terminal: hold Space inside to hack it; the start room's begins hacked.</summary>
    static GameObject Checkpoint(GameObject room, float x, float z)
    {
        // A 6x4x6 box at y = 1 marks where the player stands to hack.
        GameObject cp = Obj("Checkpoint", room, x, 1, z).Box(6, 4, 6, true);
        List<GameObject> screens = new List<GameObject>();
        for (int i = 0; i < 4; i++)
            screens.Add(Obj("Screen" + i, cp).With<SkinnedMeshRenderer>(r => r.material = Mat("ScreenOn")));
        // The outer and inner names differ only in case; both are used as they stand.
        Obj("CheckPoint_Base", Obj("Checkpoint_Base", cp)).Mesh("BaseOn");
        Obj("HackingDone", cp).SetActive(false);
        // LockTimer is set to 3.
        cp.Add<HackingCheckpoint>(h => { h.screens = screens.ToArray(); h.offcolor = Mat("ScreenOff"); h.baseoffcolor = Mat("BaseOff"); h.LockTimer = 3; });
        return cp;
    }

    /// <summary>A skill-grid trigger that raises GridUnlock to the given level.</summary>
    static void GridTrigger(GameObject room, float x, float z, int level)
    {
        Obj("SkillGridTrigger", room, x, 1, z).Box(4, 4, 4, true).With<SkillGridTrigger>(s => s.LvToUpgradeTo = level);
    }

    static GameObject Crystal(string name, GameObject room, float x, float z, string colour)
    {
        // Crystals use Body(true), unlike Enemy's Body(false, 5).
        GameObject c = Obj(name, room, x, 1, z).Body(true).Box(2, 3, 2, false).Mesh("Crystal" + colour);
        c.tag = "Enemy";
        // Crystals read Prefabs.DeathEffect, so Prefabs.Register must run before the rooms are
        // built.
        c.Add<CharacterStatus>(s => { s.Hp = s.MaxHp = 150; s.HasHealthBar = false; s.DropItems = false; s.StandardDeathPrefab = Prefabs.DeathEffect; });
        c.Add<GenericEnemyScript>(g => g.enemyType = ENEMYTYPE.CRYSTAL);
        c.Add<AllFlags>(f => { f.PlayerCanDamage = true; f.DestroyPlayerBulletsThatHitMe = true; });
        c.Add<CurrentState>();
        c.Add<EnemyCrystal>();
        c.Add<ShakeOnCollide>();
        return c;
    }

    /// <summary>Traps, puzzles, crystals, zones, text triggers and the exit; returns the story trigger.</summary>
    static GameObject PuzzleRoom(GameObject room, string nextLevel)
    {
        // The flame trap in the (-15, 15) corner holds two particle systems under FireTrapV2; the
        // freeze trap takes the opposite corner.
        GameObject flame = Obj("EnemyFlameTrap", room, -15, 1, 15).Box(4, 4, 4, true).Body(true).With<CurrentState>().With<EnemyFlameTrap>();
        GameObject fire = Obj("FireTrapV2", flame);
        Obj("FireTrapParticle", fire).With<ParticleSystem>();
        Obj("FireTrapParticleBlow", fire).With<ParticleSystem>();
        GameObject freeze = Obj("EnemyFreezeTrap", room, -15, 1, -15).Box(4, 4, 4, true).Body(true).With<CurrentState>().With<EnemyFreezeTrap>();
        Obj("FreezeTrapParticle", Obj("IceTrapV2", freeze)).With<ParticleSystem>();

        GameObject barrier = Obj("Barrier", room, 0, 1, 18).Mesh("Barrier").Box(10, 4, 1, false);
        // The kill switch holds the barrier object itself in ObjectToKill, not its name.
        Obj("PuzzleKillSwitch", room, 0, 1, 14).Mesh("KillSwitch").Box(2, 2, 2, false).Add<PuzzleKillSwitch>(k => k.ObjectToKill = barrier);
        Obj("PuzzleHammer", room, 8, 1, 0).Mesh("Hammer").Box(2, 2, 2, false).Add<PuzzleHammerScript>(h => h.delay = 0.5f);
        GameObject platform = Obj("PuzzleMovingPlatform", room, 15, 1, -5).Mesh("Platform").Box(3, 1, 3, false).Body(true).With<CurrentState>().With<PuzzleMovingPlatform>();
        Obj("Model", platform).With<Animator>();
        Obj("SkillSpawnPoint", platform, 0, 0, 2);
        GameObject tower = Obj("PuzzleTowerShooter", room, 18, 1, 18).Mesh("PuzzleTower").Box(2, 2, 2, false).Body(true).With<CurrentState>().With<PuzzleTowerShooter>();
        tower.transform.rotation = Quaternion.Euler(0, 180, 0);   // faces into the room, away from the top wall
        Obj("SkillSpawnPoint", tower, 0, 0, 2);
        GameObject laser = Obj("Laser", room, 15, 1, -15).Mesh("Laser").Box(1, 4, 8, false).With<BatteryControl>();
        // ControlObjectName receives the laser GameObject, whose BatteryControl hides its collider
        // and renderer on TurnOff.
        Obj("Battery", room, 20, 1, -15).Mesh("Battery").Box(2, 2, 2, false).Add<BatteryScript>(b => b.ControlObjectName = laser);

        Crystal("CrystalPrefab", room, -5, -5, "Green").With<CrystalGreenAScript>();
        Crystal("CrystalYellow", room, -8, -2, "Yellow").With<CrystalYellowAScript>();

        // The slow, regen and double-damage zones line up along z = -18 at x = 0, 6 and -6.
        Obj("SlowZone", room, 0, 1, -18).Box(4, 4, 4, true).With<AOE_Slow>();
        Obj("RegenZone", room, 6, 1, -18).Box(4, 4, 4, true).With<AOE_Regen>();
        Obj("DoubleDamageZone", room, -6, 1, -18).Box(4, 4, 4, true).With<AOE_DoubleDmg>();
        Obj("SafeZone", room, 6, 1, -10).Box(4, 4, 4, true).With<AOE_SafeZone>();

        Obj("TextTrigger", room, -10, 2, 8).Box(4, 4, 4, true).Add<TextTrigger>(t => t.Message = "Shoot the switch to open the way.");
        Obj("HelpTextTrigger", room, -12, 2, 0).Box(4, 4, 4, true).Add<HelpTextTrigger>(t => t.Message = "Hold Space at a terminal to hack it.");
        GameObject story = Obj("StoryTextTrigger", room, 0, 2, 6).Box(4, 4, 4, true);
        story.Add<StoryTextTrigger>(s => s.MessageFlow = new List<string> { "The network wakes.", "Its guardians stir.", "Find the exit." });
        // Six entries, as many as the skills PlayerSkillSystem.Start adds; only index 1 is true.
        Obj("TutorialSkillZone", room, 12, 1, 8).Box(4, 4, 4, true).Add<TutorialSkillControl>(t => t.SkilltoDisabled = new[] { false, true, false, false, false, false });

        // Built by the same Checkpoint helper, so it still carries a HackingCheckpoint, then
        // renamed and given FakeCheckpointScript.
        GameObject fake = Checkpoint(room, -18, 5);
        fake.name = "FakeCheckpoint";
        fake.Add<FakeCheckpointScript>();
        GridTrigger(room, -6, 14, 3);
        GridTrigger(room, 18, 5, 4);
        Obj("Exit", room, 0, 1, -5).Box(3, 4, 3, true).Add<WinScript>(w => w.LevelName = nextLevel);
        // Returned so Rooms can put it in storyUnlocks[1].
        return story;
    }
}
