/*
 * Tests single game classes outside a full level: the fixed-chance bag, level lookups, volume
 * scaling, the object pool and camera shake. The assembly attribute turns off parallel runs, so
 * tests that share Driver and static game state run one at a time. RestartCounter records Restart
 * messages, and the pool test expects one for each hand-out.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RestartCounter : MonoBehaviour {
    public int restarts;
    void Restart() { restarts++; }
}

/// <summary>The rules the jobs rest on, in the game's own classes.</summary>
public class RuleTests {
    [Fact]
    public void FixedChanceAppendsThreeCyclesOfTheExactRatio() {
        List<bool> bag = new List<bool> { true };
        // Starting from one entry, a one-quarter bag appends 12 entries, three cycles of one true
        // and three false. Entries 5 to 8 are the second cycle, and the trues total 4 counting the
        // seed.
        FixedChance.GenerateChance(FixedChance.ChanceToDrop.OneQuarter, bag);
        Assert.Equal(13, bag.Count);
        Assert.Equal(new[] { true, false, false, false }, bag.GetRange(5, 4));
        Assert.Equal(4, bag.FindAll(b => b).Count);

        // Always and Never have no ratio: the assert throws, so IGotMicroBattery settles them first.
        Assert.ThrowsAny<System.Exception>(() => FixedChance.GenerateChance(FixedChance.ChanceToDrop.Never, bag));
        // The failed call leaves the bag at 13.
        Assert.Equal(13, bag.Count);
    }

    [Fact]
    public void LevelsComeFromTheStatTotals() {
        // Stat totals 0 to 4 give levels 0, 1, 2, 2, 3; a total of 3 picks the tier 2 sprite.
        Assert.Equal(new[] { 0, 1, 2, 2, 3 }, new[] { 0, 1, 2, 3, 4 }.Select(MicroBattery.GetLvFromNumStats));
        Assert.Equal("Blue_MC_Tier_2", MicroBattery.MBColorToMBSpriteName(MicroBattery.MicroBatteryColour.BLUE, 3));

        StatusBar bar = new GameObject("StatusBar").AddComponent<StatusBar>();
        // FindLevel turns 1 into 0, both 4 and 6 into 2, and 500 into 20.
        Assert.Equal(0, bar.FindLevel(1));
        Assert.Equal(2, bar.FindLevel(4));
        Assert.Equal(2, bar.FindLevel(6));
        Assert.Equal(20, bar.FindLevel(500));
    }

    [Fact]
    public void VolumeIsClampedThenScaledByEveryLevel() {
        VolumeControl v = VolumeControl.GetInstance();
        Assert.Same(v, VolumeControl.GetInstance());
        v.SetSFXVolume(0.8f);
        v.SetMasterVolume(2f);
        // SFX 0.8 × request 0.5 gives 0.4, so master 2 must be clamped to 1. A request of 7 is
        // clamped to 1, giving 0.8.
        Assert.Equal(0.4f, v.GetSFXVolume(0.5f), 3);
        Assert.Equal(0.8f, v.GetSFXVolume(7f), 3);
        // The instance is shared across tests, so SFX volume is set back to 1.
        v.SetSFXVolume(1f);
    }

    [Fact]
    public void ObjectPoolReusesObjectsByName() {
        ObjectPool pool = null;
        // A custom level builder makes a pool of two buffered "Bullet" objects, each carrying a
        // RestartCounter.
        Driver.LevelBuilder = name => {
            GameObject prefab = Driver.MakeAsset(new GameObject("Bullet"));
            prefab.AddComponent<RestartCounter>();
            pool = new GameObject("ObjectPool").AddComponent<ObjectPool>();
            pool.objectPrefabs = new[] { prefab };
            pool.amountToBuffer = new[] { 2 };
        };
        Driver.LoadLevel("Pool");
        Driver.Frame();

        // Two hand-outs are distinct, active, named "Bullet" and restarted once each. A third with
        // true gives null, while false still returns an object.
        GameObject a = pool.GetObjectForType("Bullet", true), b = pool.GetObjectForType("Bullet", true);
        Assert.True(a.activeSelf && b.activeSelf && a != b);
        Assert.Equal("Bullet", a.name);
        Assert.Equal(1, a.GetComponent<RestartCounter>().restarts);
        Assert.Null(pool.GetObjectForType("Bullet", true));
        GameObject extra = pool.GetObjectForType("Bullet", false);
        Assert.NotNull(extra);

        // A returned object is deactivated, handed out again next and restarted a second time.
        pool.PoolObject(a);
        Assert.False(a.activeSelf);
        Assert.Same(a, pool.GetObjectForType("Bullet", true));
        Assert.Equal(2, a.GetComponent<RestartCounter>().restarts);

        GameObject stranger = new GameObject("Stranger");
        // An object the pool doesn't know is destroyed, and Unity's null check reads true after
        // the next frame.
        pool.PoolObject(stranger);
        Driver.Frame();
        Assert.True(stranger == null);
    }

    [Fact]
    public void CameraShakePlaysTheStrongestLiveShake() {
        CameraShake shake = null;
        Driver.LevelBuilder = name => shake = new GameObject("Camera").AddComponent<CameraShake>();
        Driver.LoadLevel("Shake");
        Driver.Frame();
        Assert.Equal(0, shake.GetShakeValue());

        // After 0.2 s the 100 shake leads. Once it is stopped, the 1 shake leads with a value in
        // (0, 1], and after another second all three shakes have ended.
        shake.AddShake(0.1f, 10, 0.5f);
        int strong = shake.AddShake(100f, 10, 2f);
        shake.AddShake(1f, 10, 1f);
        Driver.Run(0.2f);
        Assert.True(shake.GetShakeValue() > 1f);

        shake.StopShake(strong);
        Driver.Run(0.1f);
        float v = shake.GetShakeValue();
        Assert.True(v > 0 && v <= 1f);

        Driver.Run(1f);
        Assert.Equal(0, shake.GetShakeValue());
    }
}
