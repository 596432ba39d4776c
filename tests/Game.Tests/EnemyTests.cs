/*
 * Drives the tutorial and tester scenes frame by frame to check doors, room waves, each enemy
 * type's attacks, the AI behaviour list and the wave-ready rule. Small helpers place enemies
 * through the object pool, find active clones by name and list the enemies flagged as spawned.
 * Most tests begin from a freshly loaded TutorialLevel, so no state carries between them. Timed
 * steps go through Play.Do, while Until steps single frames to wait on a condition with a time
 * cap.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>Doors, room waves and the enemies (J4-J10), with the AI and wave rules.</summary>
public class EnemyTests
{
    /// <summary>
    /// Read on each access, so it follows the player object of whichever level was loaded last.
    /// </summary>
    static GameObject Player { get { return Globals.PlayerObject; } }
    static float Hp { get { return Player.GetComponent<CharacterStatus>().Hp; } }

    /// <summary>Takes an enemy from the pool, as the Spawner does.</summary>
    static GameObject Spawn(string name, float x, float z)
    {
        // The object comes from the pool with false as the second argument, and only its position
        // is set here, at height 1.
        GameObject e = ObjectPool.instance.GetObjectForType(name, false);
        e.transform.position = new Vector3(x, 1, z);
        return e;
    }

    /// <summary>
    /// Matches the exact object name, so pooled clones such as EnemyBullet are counted only while
    /// active in the hierarchy.
    /// </summary>
    static List<GameObject> Active(string name) { return Driver.SceneObjects.Where(g => g.name == name && g.activeInHierarchy).ToList(); }

    static List<CharacterStatus> Spawned()
    {
        // Keeps only Enemy-tagged objects whose WasSpawned flag is set, so the wave checks look at
        // flagged enemies and nothing else.
        return GameObject.FindGameObjectsWithTag("Enemy").Select(g => g.GetComponent<CharacterStatus>()).Where(c => c.WasSpawned).ToList();
    }

    static void KillSpawned() { foreach (CharacterStatus c in Spawned()) c.TakeDamage(1000); }

    /// <summary>Runs frame by frame until the condition holds, at most the given time.</summary>
    static void Until(System.Func<bool> done, float seconds)
    {
        // The condition is checked before each frame and time advances by Time.deltaTime, so at 60
        // fps a 4 s cap allows about 240 frames.
        for (float t = 0; t < seconds && !done(); t += Time.deltaTime) Driver.Frame();
        // Fails the test when the cap runs out; done is evaluated once more here, so a condition
        // with side effects runs an extra time.
        Assert.True(done());
    }

    static void Start()
    {
        // Loads a fresh TutorialLevel and lets half a second pass; the single-enemy tests then
        // place enemies near the player at the origin.
        Play.Level("TutorialLevel");
        Play.Do("wait 0.5");
    }

    [Fact]
    public void J4_DoorJumpEntersTheNextRoom()
    {
        Play.Level("TutorialLevel");
        Play.Do("wait 1.2", "key Space", "wait 0.2");
        Assert.Equal(0f, Player.transform.position.x, 1);   // not in a door: no jump

        // Placed before the jump so the test can show that entering the next room sends leftover
        // enemies back to the pool.
        GameObject leftover = Spawn("EnemyTowerShooter", -10, -10);
        Play.Do("key D 1.6", "wait 0.3");
        Assert.True(Play.Get<UIPanel>("PromptJumpScreen").alpha > 0.3f);
        float cameraX = Globals.CameraObject.transform.position.x;
        Play.Do("key Space", "wait 0.3");
        // Checked 0.3 s into the jump: the camera has moved more than 1 and at most 45 units to
        // the right.
        Assert.InRange(Globals.CameraObject.transform.position.x, cameraX + 1, cameraX + 45);
        Play.Do("wait 0.5");
        Assert.Equal(69.9f, Player.transform.position.x, 1);
        // The player has already landed at x 69.9, but the current room still reports the start
        // room; it switches 0.2 s later.
        Assert.Equal("StartPoint", Globals.CurrentRoom.transform.parent.name);

        Play.Do("wait 0.2");
        // The new room then shows its three minimap tiles, closes its doors and spawns its first
        // wave of two.
        Assert.Equal("MonsterRoom", Globals.CurrentRoom.transform.parent.name);
        foreach (string tile in new[] { "Plane", "Left", "Right" })
            Assert.True(Play.Find("MonsterRoom/RoomSpawnTrigger/Minimap" + tile).activeSelf);
        Assert.False(leftover.activeSelf);
        Assert.True(Globals.IsDoorsClosed);
        Assert.Equal(2, Spawner.instance.Num_MonsterSpawned);
        Play.Do("wait 0.5");
        Assert.True(Play.Said("MonsterRoom4, looped"));
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void J5_WavesSpawnInTurnAndClearingOpensTheDoors()
    {
        Play.Level("TutorialLevel");
        Play.Do("wait 0.5", "key D 1.6", "key Space", "wait 1");
        // Clearing the log lines makes the Said checks below see only what is logged from this
        // point on.
        Driver.Lines.Clear();
        Play.Do("wait 0.7");
        // 0.7 s after the clear nothing has spawned yet; 0.4 s later the first wave stands at SP1
        // and SP2.
        Assert.Empty(Spawned());
        Play.Do("wait 0.4");
        // Turning to the player tips a shooter, and the floor lifts it a little.
        Assert.True((Play.Find("MonsterRoom/SP1").transform.position - Spawned().Single(c => c.name == "EnemyTowerShooter").transform.position).magnitude < 0.1f);
        Assert.True((Play.Find("MonsterRoom/SP2").transform.position - Spawned().Single(c => c.name == "EnemySplitShooter").transform.position).magnitude < 0.1f);
        Assert.True(Play.Said("[sound] Spawn"));
        Assert.NotEmpty(Active("SpawnParticleSystem(Clone)"));

        // Three shots aimed at (78, 12) kill one of the two first-wave enemies, leaving a single
        // one.
        Play.Do("aim 78 12", "key Alpha1", "wait 0.4", "key Alpha1", "wait 0.4", "key Alpha1", "wait 0.4");
        Assert.Single(Spawned());
        Assert.Empty(Active("SpawnParticleSystem(Clone)"));     // gone after its 1 s
        KillSpawned();
        Play.Do("wait 1.1");
        Assert.Equal(new[] { "EnemyCharger", "EnemySwordShielder" }, Spawned().Select(c => c.name).OrderBy(n => n));

        KillSpawned();
        Play.Do("wait 1.1");
        Assert.Equal(1.5f, Spawned().Single(c => c.name == "EnemyShielder").transform.localScale.x);      // Hp_Modifier 2
        // Doors stay closed until the last wave dies, then unlock with a sound and a room-cleared
        // message.
        Assert.True(Globals.IsDoorsClosed);
        KillSpawned();
        Play.Do("wait 0.5");
        Assert.False(Globals.IsDoorsClosed);
        Assert.True(Play.Said("[sound] DoorUnlock"));
        Assert.True(Play.Said("Message: RoomCleared"));

        // The player is moved to x 90 and then to x 110, each for 0.1 s, before Space takes the
        // door to the checkpoint room.
        Play.Teleport(90, 0);
        Play.Do("wait 0.1");
        Play.Teleport(110, 0);
        Play.Do("wait 0.1", "key Space", "wait 3.2");
        Assert.Equal("CheckpointRoom", Globals.CurrentRoom.transform.parent.name);
        Assert.Equal(2, Spawned().Count);
        KillSpawned();
        Play.Do("wait 0.1");
        Assert.True(Play.Said("Message: CheckPointHacked"));
        Assert.False(Globals.IsDoorsClosed);
    }

    [Fact]
    public void ReenteringARoomWhileItsWaveSpawnsKeepsItsWavesGoing()
    {
        Play.Level("TutorialLevel");
        // Typing F U Z E enables the cheat keys before F12 is pressed; Keypad4 and Keypad6 then
        // take the player out of the monster room and back in.
        Play.Do("wait 0.5", "key D 1.6", "key Space", "wait 2.5", "key F", "key U", "key Z", "key E", "key F12", "wait 0.2");
        Play.Do("key Keypad4", "key Keypad6", "wait 1.5");
        Assert.Equal(new[] { "EnemySplitShooter", "EnemyTowerShooter" }, Spawned().Select(c => c.name).OrderBy(n => n));
        KillSpawned();
        Play.Do("wait 1.2");
        Assert.Equal(new[] { "EnemyCharger", "EnemySwordShielder" }, Spawned().Select(c => c.name).OrderBy(n => n));
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void J6_ShootersTurnAndFireBurstsThatHurtAndPush()
    {
        Start();
        // TempDefense 2 is the defence the per-bullet damage below is computed with.
        Player.GetComponent<CharacterStatus>().TempDefense = 2;
        GameObject tower = Spawn("EnemyTowerShooter", 10, -10);
        tower.transform.rotation = Quaternion.LookRotation(Vector3.right);
        Play.Do("wait 0.5");
        Assert.True(Vector3.Angle(tower.transform.forward, new Vector3(-1, 0, 1)) < 5);

        Until(() => Hp < 100, 4);
        // 3.36 + 2.4 gives the 5.76 lost per bullet.
        Assert.Equal(100 - 5.76f, Hp, 2);                 // 6/10 * 0.7 * 8 + 0.3 * 8
        Assert.True(Vector3.Angle(Player.rigidbody.velocity, new Vector3(-1, 0, 1)) < 10);   // pushed
        Play.Do("wait 1");
        Assert.Equal(100 - 3 * 5.76f, Hp, 2);             // a burst of three
        ObjectPool.instance.PoolObject(tower);

        // A shot into a pillar goes back to the pool.
        Play.Teleport(-8, 14);
        // The player stands at z 14 beyond the pillar at (-8, 8) and the tower at z 0, so its
        // shots travel along +z into the pillar.
        Spawn("EnemyTowerShooter", -8, 0);
        Until(() => Active("EnemyBullet").Any(b => b.transform.position.x < -7), 4);
        GameObject shot = Active("EnemyBullet").First(b => b.transform.position.x < -7);
        Until(() => !shot.activeSelf, 1);
        Assert.True(shot.transform.position.z < 8);
        Assert.Equal(100 - 3 * 5.76f, Hp, 2);

        Play.Teleport(0, 0);
        Spawn("EnemySplitShooter", 10, -10);
        Until(() => Active("EnemyBullet2").Count == 3, 3);
        Vector3[] d = Active("EnemyBullet2").Select(b => b.rigidbody.velocity.normalized).ToArray();
        float[] spread = { Vector3.Angle(d[0], d[1]), Vector3.Angle(d[0], d[2]), Vector3.Angle(d[1], d[2]) };
        // The rounded angles give two pairs about 26 degrees apart and the outer pair about 53, a
        // fan of three bullets.
        Assert.Equal(new[] { 26f, 26f, 53f }, spread.Select(a => (float)System.Math.Round(a)).OrderBy(a => a));
    }

    [Fact]
    public void J7_ChargerHitsOnceAndSwordShielderHurtsOnlyWhenSpinningFast()
    {
        Start();
        EnemyCharger charger = Spawn("EnemyCharger", 10, -10).GetComponent<EnemyCharger>();
        Until(() => charger.charging, 3.5f);
        Until(() => !charger.charging, 1);
        // One charge costs 20 Hp, the charger stops dead, and another second of contact does no
        // more harm.
        Assert.Equal(80f, Hp);
        Assert.Equal(Vector3.zero, charger.rigidbody.velocity);
        Play.Do("wait 1");
        Assert.Equal(80f, Hp);
        ObjectPool.instance.PoolObject(charger.gameObject);

        EnemySwordShielder sworder = Spawn("EnemySwordShielder", 10, -10).GetComponent<EnemySwordShielder>();
        EnemyAttackState state = sworder.GetComponent<EnemyAttackState>();
        List<EnemyAttackState.AttackState> seen = new List<EnemyAttackState.AttackState>();
        float hp = Hp, hits = 0;
        Until(() =>
        {
            if (!seen.Contains(state.MyAttackState)) seen.Add(state.MyAttackState);
            if (Hp < hp)
            {
                // Each Hp drop must come while the shield spins above 12.5 and cost exactly 12.
                Assert.True(sworder.ShieldSpinSpd > 12.5f);
                Assert.Equal(12f, hp - Hp);
                hits++;
            }
            hp = Hp;
            // The cycle ends once the sword shielder is recovering and its spin is back down to
            // MinSpinSpd.
            return state.MyAttackState == EnemyAttackState.AttackState.Recovering && sworder.ShieldSpinSpd == sworder.MinSpinSpd;
        }, 20);
        Assert.Equal("CoolDownDone Preparing PrepareDone Attacking AttackDone Recovering", string.Join(" ", seen));
        Assert.True(hits > 0);
    }

    [Fact]
    public void J8_SummonerSummonsBoomersThatExplodeNearThePlayer()
    {
        Start();
        Spawn("EnemySummoner", 10, -10);
        // The first boomer appears between 3.4 and 3.6 s after the summoner and counts as a
        // spawned monster.
        Play.Do("wait 3.4");
        Assert.Empty(Active("EnemyBoomer"));
        Play.Do("wait 0.2");
        GameObject boomer = Active("EnemyBoomer").Single();
        Assert.Equal(1, Spawner.instance.Num_MonsterSpawned);
        float start = Vector3.Distance(boomer.transform.position, Player.transform.position);

        // Walking off once it has started to blow: it still dies, but hurts nobody.
        Until(() => boomer.GetComponent<EnemyBoomer>().startExplode, 3);
        Assert.True(Vector3.Distance(boomer.transform.position, Player.transform.position) < start);
        Play.Do("key A 0.8", "wait 0.3");
        Assert.False(boomer.activeSelf);
        Assert.Equal(100f, Hp);
        Assert.Equal(1, Spawner.instance.Num_MonsterKilled);

        Play.Teleport(0, 0);
        // With the player back at the origin a second boomer arrives within 3.5 s; standing still,
        // the player takes its full 20 damage.
        Until(() => Active("EnemyBoomer").Count == 1, 3.5f);
        boomer = Active("EnemyBoomer").Single();
        Until(() => !boomer.activeSelf, 4);
        Assert.Equal(80f, Hp);
        Assert.Equal(2, Spawner.instance.Num_MonsterSpawned);
        Assert.Equal(2, Spawner.instance.Num_MonsterKilled);
    }

    [Fact]
    public void J9_ShielderRaisesOneShieldThenBeamsThePlayer()
    {
        Start();
        GameObject shielder = Spawn("EnemyShielder", 10, -10);
        Play.Do("wait 0.2");
        GameObject shield = Active("Shield").Single();
        Assert.Equal(shielder.transform.position + Vector3.up, shield.transform.position);

        // The first beam lands where the player stood; walking off avoids it.
        Until(() => Active("EnemyDDOSPrefab").Count == 1, 2);
        GameObject beam = Active("EnemyDDOSPrefab").Single();
        Play.Do("key A 1", "wait 1.2");
        Assert.True(beam.transform.FindChild("DDOSLaser").gameObject.activeSelf);
        Assert.Equal(100f, Hp);

        // TempDefense 5 is the defence used for the damage figure of the second beam.
        Player.GetComponent<CharacterStatus>().TempDefense = 5;
        Until(() => !beam.activeSelf, 1);
        Until(() => Active("EnemyDDOSPrefab").Count == 1, 5);
        beam = Active("EnemyDDOSPrefab").Single();
        Play.Do("wait 0.1");
        Assert.Equal(10f, beam.transform.position.x, 0);            // leaves from the shielder
        Play.Do("wait 1.4");
        Assert.InRange(beam.transform.localScale.x, 2f, 9f);        // growing
        Play.Do("wait 0.6");
        // 18.375 + 10.5 gives the 28.875 lost.
        Assert.Equal(100 - 28.875f, Hp, 2);                          // 30/40 * 0.7 * 35 + 0.3 * 35
        Play.Do("wait 1.1");
        Assert.False(beam.activeSelf);
        // The same single shield is still up after both beams, so the shielder raises no second
        // one.
        Assert.Same(shield, Active("Shield").Single());
    }

    [Fact]
    public void J10_CrystalsChangeLookAndDieUncounted()
    {
        Start();
        GameObject crystal = Play.Find("CrystalPrefab");
        Vector3 at = crystal.transform.position;
        MeshRenderer look = crystal.GetComponent<MeshRenderer>();
        Play.Teleport(265, 5);
        Play.Do("wait 0.1", "aim 265 -5", "wait 0.1", "key Alpha1", "wait 0.5");
        Assert.Equal(110f, crystal.GetComponent<CharacterStatus>().Hp);
        Assert.Equal("GreenTexture1A", look.material.name);
        Play.Do("key Alpha1", "wait 0.5");
        Assert.Equal("GreenTexture1A", look.material.name);
        Play.Do("key Alpha1", "wait 0.5");
        Assert.Equal("GreenTexture2A", look.material.name);
        Assert.True(Vector3.Distance(at, crystal.transform.position) < 0.5f);
        Play.Do("key Alpha1", "wait 0.5");
        // Unity's overloaded == reports a destroyed object as null, which shows the fourth shot
        // destroyed the crystal.
        Assert.True(crystal == null);
        Assert.Equal(0, Spawner.instance.Num_MonsterKilled);
        Assert.Empty(Active("MicroBatteryLoot"));
    }

    /// <summary>
    /// Counts each Evaluate call and returns true, so the behaviour holding it claims the turn
    /// whenever it is reached.
    /// </summary>
    class CountingLogic : AILogic { public int Calls; public override bool Evaluate() { Calls++; return true; } }

    class CountingAction : AIAction { public int Calls; public override void DoThis() { Calls++; } }

    /// <summary>
    /// Builds one AIBehaviour from the given logic and a new counting action, ties it to the
    /// enemy's GameObject and adds it to the AI unit's behaviour list.
    /// </summary>
    static CountingAction Append(AIBase ai, CountingLogic logic)
    {
        AIBehaviour ab = new AIBehaviour();
        CountingAction action = new CountingAction();
        ab.AttachLogic(logic);
        ab.AttachDecision(action);
        ab.AttachGameObject(ai.gameObject);
        ai.refAIUnit.AttachBehaviour(ab);
        return action;
    }

    [Fact]
    public void AIRunsTheFirstTrueLogicOnlyAndStopsWhenTurnedOff()
    {
        Start();
        EnemyBoomer boomer = Spawn("EnemyBoomer", 20, 0).GetComponent<EnemyBoomer>();
        Play.Do("wait 0.1");
        CountingLogic later = new CountingLogic();
        CountingAction acted = Append(boomer, new CountingLogic()), skipped = Append(boomer, later);
        Play.Do("wait 0.5");
        // Not yet blowing; walking and turning return false, so the first appended logic acts.
        Assert.True(boomer.rigidbody.velocity.x < -3);
        // At 60 fps half a second is about 30 frames, so 25 to 35 calls means one evaluation per
        // frame.
        Assert.InRange(acted.Calls, 25, 35);
        // The second appended logic is never evaluated, so the search stops at the first logic
        // that returns true.
        Assert.Equal(0, later.Calls + skipped.Calls);

        boomer.TurnOff();
        int calls = acted.Calls;
        Play.Do("wait 0.5");
        Assert.Equal(calls, acted.Calls);
        boomer.TurnOn();
        Play.Do("wait 0.2");
        Assert.True(acted.Calls > calls);
    }

    [Fact]
    public void WavesAreReadyByKillsOrTimeAndSpawnFromTheRoomsFile()
    {
        Wave kill = new Wave { KillAll = true }, timed = new Wave { KillAll = false, TimeLimit = 5 }, both = new Wave { KillAll = true, TimeLimit = 5 };
        // Read from the results: a KillAll wave is ready when the second argument is zero, a timed
        // wave when the first reaches its limit even with 3 in the second, and with both set
        // either condition makes it ready.
        Assert.Equal(new[] { false, true, false, true, true, true, false }, new[] { kill.WaveReady(100, 1), kill.WaveReady(0, 0),
            timed.WaveReady(4.9f, 0), timed.WaveReady(5, 3), both.WaveReady(5, 3), both.WaveReady(1, 0), both.WaveReady(1, 1) });

        Start();
        SpawnData data = new SpawnData();
        data.Load("CheckpointRoom");
        Spawner.instance.LoadSpawnerData("CheckpointRoom");
        List<EnemyData> wave = data.AllWaves[0].AllEnemyDetails;
        Play.Do("wait 1.1");
        // By 1.1 s only entries whose TimeInterval is at most 1.1 have spawned; a second later all
        // of them have, each at the spawn point named SP plus its SpawnerID.
        Assert.Equal(wave.Count(e => e.TimeInterval <= 1.1f), Spawned().Count);
        Play.Do("wait 1");
        Assert.Equal(wave.Count, Spawned().Count);
        foreach (EnemyData e in wave)
            Assert.Contains(Spawned(), c => c.name == e.EnemyName && c.transform.position == Play.Find("CheckpointRoom/SP" + e.SpawnerID).transform.position);
    }
}
