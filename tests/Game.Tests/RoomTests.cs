/*
 * Plays the tutorial level through traps, combat, loot, the checkpoint, messages and UI fades. It
 * checks each result through scene objects, the "[sound]" lines in Driver.Lines, and static game
 * state. Warp sends a fixed key sequence, then one Keypad6 press per room, to move the player
 * ahead. EnterMonsterRoom walks and jumps into the monster room. Until steps frames until a
 * condition holds, and Gems counts occupied inventory sockets. ConfirmProbe gives the confirm
 * screen a method to call back by name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// The test hands "Ping" to RequestConfirmation as a name string; pings counts how many times it
/// was called.
/// </summary>
public class ConfirmProbe : MonoBehaviour {
    public int pings;
    void Ping() { pings++; }
}

/// <summary>Traps, damage and death, loot, checkpoints, messages, and the screen rules they use.</summary>
public class RoomTests
{
    static CharacterStatus Player { get { return Globals.PlayerObject.GetComponent<CharacterStatus>(); } }

    static void Warp(int rooms)
    {
        Play.Do("key F", "key U", "key Z", "key E");
        for (int i = 0; i < rooms; i++) Play.Do("key Keypad6");
        // The extra second lets the warp settle before the caller reads anything.
        Play.Do("wait 1");
    }

    /// <summary>Jumps into the monster room and waits for its tower shooter (at SP1, 78,12).</summary>
    static GameObject EnterMonsterRoom()
    {
        // The closing aim leaves the tower shooter targeted, so callers can fire at once.
        Play.Do("key D 1.5", "key Space", "wait 2.5", "aim 78 12");
        return Play.Find("EnemyTowerShooter");
    }

    static void Until(System.Func<bool> done, float seconds)
    {
        // Runs at most seconds × 60 frames, for example 600 frames for 10 s, checking done before
        // each one. The assert calls done once more, so a done that presses a key presses it one
        // extra time.
        for (int i = 0; i < seconds * 60 && !done(); i++) Driver.Frame();
        Assert.True(done());
    }

    /// <summary>
    /// Counts OCCUPIED sockets across RowSz × ColSz; the full-inventory pass in J13 expects 25.
    /// </summary>
    static int Gems()
    {
        InventorySystem inv = InventorySystem.instance;
        int n = 0;
        for (int r = 0; r < inv.RowSz; r++)
            for (int c = 0; c < inv.ColSz; c++)
                if (inv.GetSocketState(r, c) == GridBtn.SocketState.OCCUPIED) n++;
        return n;
    }

    [Fact]
    public void J11_TrapsAndPuzzlesInThePuzzleRoom()
    {
        Play.Level("TutorialLevel");
        // The platform's rotation and the hammer's z are saved here so the test can later show
        // that both moved.
        Warp(3);
        GameObject platform = Play.Find("PuzzleMovingPlatform");
        Quaternion turn = platform.transform.rotation;
        float hammerZ = Play.Find("PuzzleHammer").transform.position.z;

        // Stepping into the freeze trap shows the ice cube and takes control away even while D is
        // held; both come back within 1.5 s.
        Play.Teleport(255, -11);
        Play.Do("key S 0.3");
        Assert.True(Globals.IceCube.activeSelf);
        Play.Do("key D 0.5");
        Assert.False(Globals.PlayerHasControl);
        Play.Do("wait 1.5");
        Assert.False(Globals.IceCube.activeSelf);
        Assert.True(Globals.PlayerHasControl);

        Play.Teleport(270, 0);
        // One shot at the kill switch plays its sound and lowers the barrier to y -19.
        Play.Do("wait 1", "aim 270 14", "key Alpha1", "wait 3.5");
        Assert.True(Play.Said("[sound] KillSwitch"));
        Assert.Equal(-19, Play.Find("Barrier").transform.position.y, 1);

        MeshRenderer laser = Play.Get<MeshRenderer>("Laser");
        Play.Do("aim 290 -15");
        // Fires until the laser renderer turns off. By then 4 lines reading exactly "Bullet" have
        // been logged since the level began, counting the kill-switch shot.
        Until(() => { Play.Do("key Alpha1"); return !laser.enabled; }, 10);
        Assert.Equal(4, Driver.Lines.Count(l => l == "Bullet"));
        // While the laser is off its collider is off as well, and 3 s later the laser is back on.
        Assert.False(Play.Find("Laser").GetComponent<BoxCollider>().enabled);
        Play.Do("wait 3");
        Assert.True(laser.enabled);

        Assert.NotEqual(hammerZ, Play.Find("PuzzleHammer").transform.position.z);
        Assert.NotEqual(turn, platform.transform.rotation);

        float hp = Player.Hp;
        // Walking into the flame trap costs 50 to 66 HP without killing the player. After stepping
        // away and waiting 5 s, the fire emits again.
        Play.Teleport(255, 11);
        Play.Do("key W 0.3", "wait 1");
        Assert.InRange(hp - Player.Hp, 50, 66);
        Assert.False(Globals.PlayerHasDied);
        Assert.False(Play.Get<ParticleSystem>("EnemyFlameTrap/FireTrapV2/FireTrapParticle").enableEmission);
        Play.Do("key S 0.5", "wait 5");
        Assert.True(Play.Get<ParticleSystem>("EnemyFlameTrap/FireTrapV2/FireTrapParticle").enableEmission);
    }

    [Fact]
    public void J12_DamageDeathAndRespawnAtTheCheckpoint()
    {
        Play.Level("TutorialLevel");
        Play.Do("key W 0.6", "key S 0.6");
        GameObject tower = EnterMonsterRoom();
        CharacterStatus enemy = tower.GetComponent<CharacterStatus>();
        float hp = enemy.Hp;
        // One burst hit takes exactly 40 HP.
        Play.Do("key Alpha1", "wait 0.6");
        Assert.Equal(hp - 40, enemy.Hp);
        // Finds the bar whose target is this tower. Its fill is Hp / (MaxHp + 1), and it follows
        // the tower's x.
        HealthBarLogic bar = Driver.SceneObjects.Select(o => o.GetComponent<HealthBarLogic>()).First(b => b && b.target == tower);
        Assert.Equal(enemy.Hp / (enemy.MaxHp + 1), bar.lifebar.localScale.x, 3);
        Assert.Equal(tower.transform.position.x, bar.transform.position.x, 3);

        float before = Player.Hp;
        // Waits for the tower to hit the player, then expects a queued shake and an HP fill of Hp
        // / MaxHp.
        Until(() => Player.Hp < before, 10);
        Assert.True(CameraShake.instance.Num_ShakesQueued > 0);
        Assert.Equal(Player.Hp / Player.MaxHp, Play.Get<UIFilledSprite>("HpBar/HpFill").fillAmount, 3);

        int killed = Spawner.instance.Num_MonsterKilled, quest = QuestSystem.KillCount;
        // The kill raises both kill counters by one, plays the death sound and leaves a death
        // effect and loot.
        Until(() => { Play.Do("key Alpha1"); return !tower.activeSelf; }, 10);
        Assert.Equal(killed + 1, Spawner.instance.Num_MonsterKilled);
        Assert.Equal(quest + 1, QuestSystem.KillCount);
        Assert.True(Play.Said("[sound] MonsterDeath_2"));
        Assert.NotNull(Play.Find("ParticleSystemsHolder/DeathEffect(Clone)"));
        Assert.True(Play.Find("MicroBatteryLoot").activeSelf);

        Play.Teleport(102, -12);   // below the split shooter: its shots push the player to a wall, not out through a door
        // Allows up to 7200 frames for the player to die.
        Until(() => Globals.PlayerHasDied, 120);
        // YouDied shows at once. The death panel is still hidden at 2.5 s and shown by 4.5 s.
        Assert.Equal(1, Play.Get<UISprite>("FlashMessages/YouDied").alpha);
        Play.Do("wait 2.5");
        Assert.Equal(0, Play.Get<UIPanel>("DeathScreen/Panel").alpha);
        Play.Do("wait 2");
        Assert.Equal(1, Play.Get<UIPanel>("DeathScreen/Panel").alpha);
        // Respawn puts the player within 0.1 of (0, 1, 0) with full HP and control.
        Play.Do("click RespawnBtn", "wait 0.5");
        Assert.InRange(Vector3.Distance(new Vector3(0, 1, 0), Globals.PlayerObject.transform.position), 0, 0.1f);
        Assert.Equal(Player.MaxHp, Player.Hp);
        Assert.True(Globals.PlayerHasControl);
    }

    [Fact]
    public void J13_GemIsPickedUpIntoTheInventoryOrStaysWhenItIsFull()
    {
        // Pass 0 runs with room in the inventory. Pass 1 first fills it with the key sequence and
        // three F4 presses.
        for (int full = 0; full < 2; full++)
        {
            Play.Level("TutorialLevel");
            if (full == 1) Play.Do("key F", "key U", "key Z", "key E", "key F4", "key F4", "key F4");
            int gems = Gems();
            GameObject tower = EnterMonsterRoom();
            Until(() => { Play.Do("key Alpha1"); return !tower.activeSelf; }, 10);
            GameObject gem = Play.Find("MicroBatteryLoot");
            Vector3 dropped = gem.transform.position;
            // The player starts 4 units below the gem on z and walks up into it.
            Play.Teleport(dropped.x, dropped.z - 4);
            Play.Do("key W 0.3", "wait 2");

            // With room, the pickup sound plays, the gem is gone and the count rises by one. When
            // full, there is no sound, the gem stays at its drop x and the count stays at 25.
            Assert.Equal(full == 0, Play.Said("[sound] PickUp"));
            Assert.Equal(full == 1, gem.activeSelf);
            Assert.Equal(full == 1 ? 25 : gems + 1, Gems());
            if (full == 1) Assert.Equal(dropped.x, gem.transform.position.x);
        }

        // A one-gem drop takes one outcome from its chance level's bag: a fresh one-third bag of 9 keeps 8.
        List<bool> bag = ((List<List<bool>>)typeof(IGotMicroBattery).GetField("DropChanceList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))[(int)FixedChance.ChanceToDrop.OneThird];
        // Emptying the bag makes the next one-third drop build a fresh one.
        bag.Clear();
        // 1000 damage kills the split shooter, which causes the drop.
        Play.Find("EnemySplitShooter").GetComponent<CharacterStatus>().TakeDamage(1000);
        Play.Do("wait 0.1");
        Assert.Equal(8, bag.Count);
    }

    [Fact]
    public void J17_HackingTheCheckpoint()
    {
        Play.Level("TutorialLevel");
        // Zeroed so the later check proves the value was set by this room.
        Globals.LastCheckpointPosition = Vector3.zero;
        Warp(2);
        // Walking in shows the checkpoint prompt and sets the checkpoint to (180, 1, 0).
        Play.Do("key W 0.6", "wait 0.5");
        Assert.True(Play.Get<UIPanel>("PromptCheckpointScreen").alpha > 0);
        Assert.Equal(new Vector3(180, 1, 0), Globals.LastCheckpointPosition);

        SkinnedMeshRenderer first = Play.Get<SkinnedMeshRenderer>("CheckpointRoom/Checkpoint/Screen0");
        // Holding Space for only 2 s fails the hack, and the first screen stays on.
        Play.Do("key Space 2");
        Assert.True(Play.Said("[sound] HackingFailed"));
        Assert.Equal("ScreenOn", first.material.name);

        // Holding Space for 3.2 s succeeds: all four screens turn off, HackingDone shows, the
        // waves count as killed, the minimap plane turns cyan and the message text changes.
        Play.Do("key Space 3.2", "wait 1");
        Assert.True(Play.Said("[sound] HackingSuccess"));
        Assert.All(new[] { 0, 1, 2, 3 }, i => Assert.Equal("ScreenOff", Play.Get<SkinnedMeshRenderer>("CheckpointRoom/Checkpoint/Screen" + i).material.name));
        Assert.True(Play.Find("CheckpointRoom/Checkpoint/HackingDone").activeSelf);
        Assert.True(Spawner.instance.KilledAllWaves());
        Assert.Equal(new Color(0, 1, 1, 1), Play.Get<MeshRenderer>("CheckpointRoom/RoomSpawnTrigger/MinimapPlane").material.color);
        Assert.Equal("The network wakes.", Play.Get<UILabel>("MessageSystem/TextContent").text);
    }

    [Fact]
    public void J18_MessagesStoryIconsTutorialAndSkillZones()
    {
        Play.Level("TutorialLevel");
        // Jumping at the start opens the tutorial panel. Next swaps image 0 for image 1, and
        // Escape closes it.
        Play.Do("key W 0.6", "wait 0.3", "key Space", "wait 1");
        Assert.Equal(1, Play.Get<UIPanel>("TutorialPanel").alpha);
        Play.Do("click NextBtn", "wait 1");
        Assert.Equal(0, Play.Get<UISprite>("TutorialPanel/TutorialImage0").alpha);
        Assert.Equal(1, Play.Get<UISprite>("TutorialPanel/TutorialImage1").alpha);
        Play.Do("key Escape", "wait 1");

        Play.Teleport(0, 0);
        Warp(3);
        UILabel text = Play.Get<UILabel>("MessageSystem/TextContent");
        // Each trigger walked into in the puzzle room replaces the message text.
        Play.Teleport(260, 4);
        Play.Do("key W 0.3", "wait 0.5");
        Assert.Equal("Shoot the switch to open the way.", text.text);
        Play.Teleport(258, -4);
        Play.Do("key W 0.3", "wait 0.5");
        Assert.Equal("Hold Space at a terminal to hack it.", text.text);

        Play.Teleport(270, 2);
        // This story message sets the message-prompt speed modifier to 0 and holds it there across
        // the first Space presses. The last press sets it back to 1.
        Play.Do("key W 0.3", "wait 1.2");
        Assert.Equal("The network wakes.", text.text);
        Assert.Equal(0, WASDController.SpeedModifierForMsgPrompt);
        Play.Do("key Space", "wait 1.2", "key Space", "wait 1.2");
        Assert.Equal("Find the exit.", text.text);
        Assert.Equal(0, WASDController.SpeedModifierForMsgPrompt);
        Play.Do("key Space");
        Assert.Equal(1, WASDController.SpeedModifierForMsgPrompt);

        Assert.False(Play.Get<UISprite>("RegenIcon").enabled);
        // Entering the regen zone lights only its own icon, not the slow one.
        Play.Teleport(276, -14);
        Play.Do("key S 0.3");
        Assert.True(Play.Get<UISprite>("RegenIcon").enabled);
        Assert.False(Play.Get<UISprite>("SlowIcon").enabled);

        // This trigger disables skill slot 1 and leaves slot 0 usable.
        Play.Teleport(282, 4);
        Play.Do("key W 0.3");
        Assert.True(Globals.PSkillSystem.SkillDisabled[1]);
        Assert.False(Globals.PSkillSystem.SkillDisabled[0]);
    }

    [Fact]
    public void FadesFlashMessagesAndConfirmScreen()
    {
        Play.Level("TutorialLevel");
        GameObject go = new GameObject("Fader");
        UIPanel panel = go.AddComponent<UIPanel>();
        panel.alpha = 0;
        FadeEffect fade = go.AddComponent<FadeEffect>();
        // FadeIn is requested on each of 40 frames, and the panel reaches alpha 1.
        for (int i = 0; i < 40; i++) { fade.ChangeFadeStyle(FadeEffect.FadeStyle.FadeIn); Driver.Frame(); }
        Assert.Equal(1, panel.alpha);
        fade.ChangeFadeStyle(FadeEffect.FadeStyle.FadeOut);
        Play.Do("wait 0.25");
        Assert.InRange(panel.alpha, 0.3f, 0.7f);
        // A second FadeOut call mid-fade still ends at 0 within 0.3 s.
        fade.ChangeFadeStyle(FadeEffect.FadeStyle.FadeOut);
        Play.Do("wait 0.3");
        Assert.Equal(0, panel.alpha);

        UISprite cleared = Play.Get<UISprite>("FlashMessages/RoomCleared"), died = Play.Get<UISprite>("FlashMessages/YouDied");
        // RoomCleared fades out on its own within 3 s. YouDied is still at 1 after 5 s and fades
        // only after FlashOutStayMessage.
        FlashInMsg.Instance.FlashInMessage(FlashInMsg.MessageContent.RoomCleared);
        Play.Do("wait 3");
        Assert.Equal(0, cleared.alpha);
        FlashInMsg.Instance.FlashInMessage(FlashInMsg.MessageContent.YouDied);
        Play.Do("wait 5");
        Assert.Equal(1, died.alpha);
        FlashInMsg.Instance.FlashOutStayMessage();
        Play.Do("wait 3");
        Assert.Equal(0, died.alpha);

        ConfirmProbe probe = new GameObject("Probe").AddComponent<ConfirmProbe>();
        ConfirmScreen.instance.RequestConfirmation(probe.gameObject, "Ping", "Sure?");
        // No calls nothing back, Yes calls Ping once, and the message label shows the text that
        // was passed in.
        Play.Do("wait 0.5", "click AreYouSureQuit/NoBtn");
        Assert.Equal(0, probe.pings);
        ConfirmScreen.instance.RequestConfirmation(probe.gameObject, "Ping", "Sure?");
        Play.Do("wait 0.5", "click AreYouSureQuit/YesBtn");
        Assert.Equal(1, probe.pings);
        Assert.Equal("Sure?", Play.Get<UILabel>("AreYouSureQuit/Message").text);
    }
}
