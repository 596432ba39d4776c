/*
 * Drives the tutorial level through Play's command strings and checks player movement, the
 * skill-bar skills and DDOS, the floor zones, the pause screen, and the rules for cooldowns and
 * speed modifiers. Each test starts with Play.Level, which resets shared static state and clears
 * Driver.Lines and Driver.Errors. It then issues waits, key presses and aims, and reads positions,
 * HP and UI alpha back through Play.Find and Play.Get. Teleport moves the player directly, so most
 * checks on zones or triggers come after a short wait.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>Moving, firing skills, zones and pause (J2, J3, J19, J20) and the rules under them.</summary>
public class PlayerTests
{
    /// <summary>
    /// Read fresh on each use, so it always gives the position after the last command ran.
    /// </summary>
    static Vector3 PlayerAt { get { return Globals.PlayerObject.transform.position; } }
    static CharacterStatus Status(string path) { return Play.Get<CharacterStatus>(path); }
    /// <summary>
    /// Pause-screen checks read this as 1 for a shown panel and 0 for a hidden one.
    /// </summary>
    static float Alpha(string path) { return Play.Get<UIPanel>(path).alpha; }

    static string AimAt(GameObject go)
    {
        // Invariant culture keeps a period as the decimal mark, so a comma-decimal culture can't
        // turn the command into something like "aim 261,5 -5".
        return string.Format(CultureInfo.InvariantCulture, "aim {0} {1}", go.transform.position.x, go.transform.position.z);
    }

    [Fact]
    public void J2_WasdMovesThePlayerAndCameraAndCursorFollow()
    {
        Play.Level("TutorialLevel");
        // S is pressed one command after W, and from then on the two inputs cancel, so the player
        // stays near z 0 for the whole half second.
        Play.Do("wait 0.5", "hold W", "hold S", "wait 0.5", "release W", "release S");
        Assert.InRange(PlayerAt.z, -0.3f, 0.3f);    // the one frame with W alone is all it moved

        // One second of W at full speed, plus half a second to settle, should land the player 12
        // to 16 units up z with x still 0 to two decimals.
        Play.Do("key W 1", "wait 0.5");
        Assert.InRange(PlayerAt.z, 12, 16);
        Assert.Equal(0, PlayerAt.x, 2);
        Play.Do("key A 0.5", "wait 1");
        Assert.InRange(PlayerAt.x, -8, -5);

        // The camera rig keeps the player's x and sits 20 units behind it on z.
        Vector3 cam = Play.Find("CameraHolder").transform.position;
        Assert.Equal(PlayerAt.x, cam.x, 1);
        Assert.Equal(PlayerAt.z - 20, cam.z, 1);
        Assert.True(Play.Find("MinimapCamera").transform.position.z > 8);
        Play.Do("aim 4 -7", "wait 0.1");
        // Comparing the formatted strings ignores float differences finer than the format prints;
        // the cursor sits at height 1, like a teleported player.
        Assert.Equal(new Vector3(4, 1, -7).ToString(), Globals.Mouse3D.transform.position.ToString());
    }

    [Fact]
    public void J3_SkillBarKeysFireEachSkillAtTheAim()
    {
        Play.Level("TutorialLevel");
        GameObject green = Play.Find("CrystalPrefab");
        CharacterStatus greenHp = Status("CrystalPrefab"), yellowHp = Status("CrystalYellow"), me = Status("Player");
        Play.Do("wait 0.5");
        // Passing false lets the pool build an extra object when none is free, as
        // ObjectPoolReusesObjectsByName shows; the tower is placed 6 units along x from the
        // player.
        GameObject tower = ObjectPool.instance.GetObjectForType("EnemyTowerShooter", false);
        tower.transform.position = new Vector3(261, 1, -5);
        Play.Teleport(255, -5);
        // After two quick presses, skill 0's fill sprite should be under half full and its circle
        // nearly opaque.
        Play.Do("aim 261 -5", "key Alpha1", "key Alpha1");
        Assert.True(Play.Get<UISprite>("SkillBar/ActiveSet/Skill0").fillAmount < 0.5f);
        Assert.True(Play.Get<UISprite>("SkillBar/ActiveSet/Skill0Circle").color.a > 0.9f);
        Play.Do("wait 0.5");
        Assert.Equal(60, tower.GetComponent<CharacterStatus>().Hp);   // one bullet: the second press came during the cooldown
        // The hit should also have pushed the tower back along +x.
        Assert.True(tower.transform.position.x > 261.5f);

        Play.Teleport(265, -3.5f);
        // Standing between the two crystals, the chainsaw in slot 2 starts its looped sound, but
        // neither crystal has lost HP yet (both still read 125).
        Play.Do("wait 0.1", "key Alpha2");
        Assert.Equal(125, greenHp.Hp);
        Assert.Equal(125, yellowHp.Hp);
        Assert.True(Play.Said("[sound] ChainsawLoop, looped"));
        Assert.True(Play.Get<ChainsawAnimation>("ChainSaw").AniSpeed > 1.6f);  // spun up from 1.4

        Play.Do("aim 265 20");
        float before = PlayerAt.z;
        // The dash in slot 3 sets DashingTime on the press; after 0.5 s it is back to 0, with 9 to
        // 11 units covered toward the aim.
        Play.Do("key Alpha3");
        Assert.True(Play.Get<PlayerSpecificBehaviours>("Player").DashingTime > 0);
        Play.Do("wait 0.5");
        Assert.InRange(PlayerAt.z - before, 9, 11);
        Assert.Equal(0, Play.Get<PlayerSpecificBehaviours>("Player").DashingTime);

        // DDOS is in no slot: each use grows the zone at the aim, and it blasts 0.5 s after the last
        // and deals its damage as the blast fades back.
        Play.Do(AimAt(green));
        // Three uses 0.3 s apart are each sooner than the 0.5 s blast delay, so the zone grows to
        // scale 7 with no damage yet. One more second lets it blast and fade, taking 30.5 off 125
        // to leave 94.5.
        for (int click = 0; click < 3; click++)
        {
            Assert.True(Globals.PSkillSystem.UseSkill(4));
            Play.Do("wait 0.3");
        }
        Assert.Equal(7, DDOSScript.instance.transform.localScale.x);
        Assert.Equal(125, greenHp.Hp);
        Play.Do("wait 1");
        Assert.Equal(94.5f, greenHp.Hp, 3);

        Play.Teleport(0, 0);                        // away from the puzzle room's shots
        me.Hp = 40;
        // Slot 4 should raise HP from 40 to 70 within 5.5 s.
        Play.Do("key Alpha4", "wait 5.5");
        Assert.Equal(70, me.Hp, 3);
        // Errors were cleared when the level started, so any error logged during the test fails
        // here.
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void J19_ZonesSlowRegenDoubleDamageAndSafe()
    {
        Play.Level("TutorialLevel");
        CharacterStatus me = Status("Player");
        Play.Do("wait 0.5");
        // The test expects this point to be in a slow zone: the slow modifier drops to 0.5 and the
        // slow particles emit.
        Play.Teleport(270, -18);
        Play.Do("wait 0.2");
        Assert.Equal(0.5f, WASDController.SpeedModifierForSlow);
        Assert.True(Play.Get<ParticleSystem>("Player/SlowFloor1Particles").enableEmission);

        me.Hp = 50;
        // In the regen zone the slow modifier is back to 1, and one second heals about 5 HP from
        // 50.
        Play.Teleport(276, -18);
        Play.Do("wait 1");
        Assert.Equal(1, WASDController.SpeedModifierForSlow);
        Assert.InRange(me.Hp, 54, 56);
        Assert.True(Play.Get<UISprite>("StatusEffects/RegenIcon").enabled);

        Play.Teleport(264, -18);
        Play.Do("wait 0.2");
        float hp = me.Hp;
        // In the double-damage zone 10 damage removes 15, which is the hp - 15 that is asserted
        // later.
        me.TakeDamage(10);
        Assert.Equal(hp - 15, me.Hp, 3);
        Assert.True(Play.Get<ParticleSystem>("Player/DoubleDmgParticles").enableEmission);

        // ImSafe is set inside the safe zone and cleared outside it, and AOE_DD_Modifier is back
        // to 1 once the player is out of the double-damage zone.
        Play.Teleport(276, -10);
        Play.Do("wait 0.2");
        Assert.True(me.ImSafe);
        Play.Teleport(0, 0);                        // away from the puzzle room's shots
        Play.Do("wait 0.2");
        Assert.False(me.ImSafe);
        Assert.Equal(1, me.AOE_DD_Modifier);

        // Reversed, the regen zone heals enemies and not the player.
        Play.Get<AOE_Regen>("RegenZone").ReverseToAffectEnemy = true;
        CharacterStatus crystal = Status("CrystalYellow");
        crystal.Hp = 100;
        // Moved into the regen zone, the crystal goes from 100 to about 105 in a second, while the
        // player's HP keeps the value it had after the double-damage hit.
        crystal.transform.position = new Vector3(276, 1, -18);
        Play.Do("wait 1");
        Assert.InRange(crystal.Hp, 104, 106);
        Assert.Equal(hp - 15, me.Hp, 3);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void J20_EscapePausesAndResumesAndQuitAsksFirst()
    {
        Play.Level("TutorialLevel");
        // W held while paused leaves z at 0, since the time scale is near zero.
        Play.Do("wait 0.5", "key Escape", "key W 0.5");
        Assert.True(Globals.IsGamePaused);
        Assert.True(Time.timeScale < 0.001f);
        Assert.True(Screen.showCursor);
        Assert.Equal(1, Alpha("PauseScreen/Panel"));
        Assert.Equal(0, PlayerAt.z, 2);

        // How to Play and Quit each bring up their panel, and No on the quit prompt hides it
        // without asking to quit.
        Play.Do("click PauseScreen/Panel/HowToPlayBtn", "click PauseScreen/Panel/QuitBtn", "wait 0.5");
        Assert.Equal(1, Alpha("PauseScreen/HowToPlay"));
        Assert.Equal(1, Alpha("PauseScreen/AreYouSureQuit"));
        Play.Do("click PauseScreen/AreYouSureQuit/NoBtn", "wait 0.5");
        Assert.False(Driver.QuitRequested);
        Assert.Equal(0, Alpha("PauseScreen/AreYouSureQuit"));

        // Return after a fresh Escape resumes play: time scale is back to 1, the cursor is hidden
        // and all four pause panels read alpha 0.
        Play.Do("key Escape", "wait 0.5", "key Return");
        Assert.False(Globals.IsGamePaused);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Screen.showCursor);
        foreach (string panel in new[] { "Panel", "HowToPlay", "Options", "AreYouSureQuit" })
            Assert.Equal(0, Alpha("PauseScreen/" + panel));
        Assert.False(Driver.QuitRequested);

        Play.Do("key Escape", "click PauseScreen/Panel/QuitBtn", "click PauseScreen/AreYouSureQuit/YesBtn");
        Assert.True(Driver.QuitRequested);
        // Cleared by hand so that the next assert sees only the effect of the Return press.
        Driver.QuitRequested = false;
        Play.Do("key Return");
        Assert.True(Driver.QuitRequested);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void FiringRule_CooldownScaledByYellowCubesComboCapAndResetDisabledSkill()
    {
        Play.Level("TutorialLevel");
        Play.Do("wait 0.5");
        PlayerSkillSystem skills = Globals.PSkillSystem;
        SkillBase burst = skills.skills[0];
        burst.recalculateSkillBonuses(0, 0, 4);     // 0.35 s × 0.6
        // The cooldown is 0.21 s, so an immediate second use fails, one after 0.25 s succeeds, and
        // the combo counter reaches 2.
        Assert.True(skills.UseSkill(0));
        Assert.False(skills.UseSkill(0));
        Play.Do("wait 0.25");
        Assert.True(skills.UseSkill(0));
        Assert.Equal(2, burst.skillCounter);

        // Holding Alpha1 for 2 s fires until the counter reaches limitSkillComboCounter, and it
        // stays there.
        Play.Do("key Alpha1 2");
        Assert.Equal(burst.limitSkillComboCounter, burst.skillCounter);
        // Not firing for 0.6 s resets the combo counter to 0.
        Play.Do("wait 0.6");
        Assert.Equal(0, burst.skillCounter);

        // With slot 1 disabled, neither its key nor a direct UseSkill fires the chainsaw, and its
        // sound never plays.
        skills.SkillDisabled[1] = true;
        Play.Do("key Alpha2");
        Assert.False(skills.UseSkill(1));
        Assert.False(Play.Said("ChainsawLoop"));
    }

    [Fact]
    public void MovementRule_SpeedTimesTheThreeModifiersAndNoneWithoutControl()
    {
        Play.Level("TutorialLevel");
        // Teleports to x on the z -18 row, settles, and zeroes velocity so no leftover motion
        // counts. It then returns the x distance covered by 0.3 s of D.
        System.Func<float, float> walk = x =>
        {
            Play.Teleport(x, -18);
            Play.Do("wait 0.2");
            Globals.PlayerObject.rigidbody.velocity = Vector3.zero;
            float start = PlayerAt.x;
            Play.Do("key D 0.3");
            return PlayerAt.x - start;
        };
        float full = walk(0);
        Assert.InRange(full, 2, 4);
        // A single 0.5 modifier halves the distance.
        Assert.Equal(full / 2, walk(268.5f), 2);   // in the slow zone
        WASDController.SpeedModifier = 0.5f;
        WASDController.SpeedModifierForMsgPrompt = 0.5f;
        // Two 0.5 modifiers multiply, so the distance is a quarter of full.
        Assert.Equal(full / 4, walk(0), 2);
        WASDController.speed = 240;
        // Doubling the base speed to 240 cancels one of the halvings, giving half of full.
        Assert.Equal(full / 2, walk(0), 2);
        Globals.PlayerHasControl = false;
        // Without control the player doesn't move at all, whatever the modifiers are.
        Assert.Equal(0, walk(0));
    }

    [Fact]
    public void UnfreezePlayer_UndoesTheFreezeTrap()
    {
        Play.Level("TutorialLevel");
        Play.Do("wait 0.5");
        // The freeze trap here sets the speed modifier to 0.01, takes control away, shows the ice
        // cube and stops the body's bobbing.
        Play.Teleport(255, -15);
        Play.Do("wait 0.5");
        Assert.Equal(0.01f, WASDController.SpeedModifier);
        Assert.False(Globals.PlayerHasControl);
        Assert.True(Globals.IceCube.activeSelf);
        Assert.False(Play.Get<Bobbing>("Player/Main Character/Body").enabled);

        // After 1.2 s more, all four are set back.
        Play.Do("wait 1.2");
        Assert.Equal(1, WASDController.SpeedModifier);
        Assert.True(Globals.PlayerHasControl);
        Assert.False(Globals.IceCube.activeSelf);
        Assert.True(Play.Get<Bobbing>("Player/Main Character/Body").enabled);
    }
}
