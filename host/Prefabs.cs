/*
 * Builds the placeholder prefabs the game loads or pools. Register must run first: it registers
 * particle effects and two skill objects with Driver under resource paths, and fills the static
 * fields that later builders read. Pool reads enemy health from the GameVariablesClass on the
 * "Globals" object, then appends each prefab and its buffer count to two parallel lists. The lists
 * go to one ObjectPool as arrays whose indices match.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using static Build;

/// <summary>
/// The prefabs the ObjectPool holds and the Resources prefabs, as blank placeholders carrying their
/// scripts.
/// </summary>
static class Prefabs
{
    /// <summary>
    /// These stay null until Register runs; Enemy and the rooms' crystals copy DeathEffect into
    /// CharacterStatus, and Pool buffers MBSprite.
    /// </summary>
    public static GameObject DeathEffect, GridButton, MBSprite;

    /// <summary>A particle placeholder that removes itself after a moment.</summary>
    static GameObject Effect(string name)
    {
        // Each effect object removes itself one second after it appears.
        return Prefab(Obj(name).With<ParticleSystem>().With<SuicideAfterXSeconds>(s => s.SecondsBeforeDeath = 1));
    }

    public static void Register()
    {
        // The same name is the object name and the suffix of the resource path, e.g.
        // "Particles/SpawnParticleSystem".
        foreach (string p in new[] { "StandardEnemyBulletHit", "StandardPlayerBulletHit", "WeakPlayerBulletHit", "StandardEnemyDDOSHit", "BoomerExplosionParticle", "SpawnParticleSystem" })
            Driver.RegisterResource("Particles/" + p, Effect(p));
        Driver.RegisterResource("PacketBurstSpawner", Prefab(Obj("PacketBurstSpawner").With<PacketBurstSpawnerScript>()));
        Driver.RegisterResource("ChainSawhitbox", Prefab(Obj("ChainSawhitbox").With<ChainsawScript>()));
        DeathEffect = Effect("DeathEffect");
        MBSprite = Prefab(Obj("MB_Sprite").With<UISprite>().With<MicroBattery>());
        // With a null parent the cell is built at the root, so the whole cell, sprites included,
        // becomes the GridButton prefab.
        GridButton = Prefab(GridCell("GridButton", null));
    }

    /// <summary>A cell of a gem grid: pressing picks up its gem, releasing drops the held one.</summary>
    public static GameObject GridCell(string name, GameObject parent)
    {
        GameObject cell = Obj(name, parent).Box(1, 1, 1, true).With<GridBtn>().With<UIButtonScale>();
        // Press and release send different messages to the same GridBtn object.
        cell.Button(UIButtonMessage.Trigger.OnPress, "BtnOnClick").Button(UIButtonMessage.Trigger.OnRelease, "BtnOnRelease");
        Sprite("GridHighlight", cell, "Grid_Highlight").With<Glowing>();
        Sprite("GridHoverHighlight", cell, "Grid_Hover");
        Sprite("GridDepth", cell, "Grid_Depth");
        Sprite("GridBG", cell, "Skill_Grid_BLOCKED_Square");
        return cell;
    }

    /// <summary>
    /// The shared enemy body: a Rigidbody of mass 20, the "Enemy" tag, Hp equal to MaxHp, drop
    /// flags, and a "Model" child with mesh and Animator. Callers chain their own A.I. script on
    /// the returned object.
    /// </summary>
    static GameObject Enemy(string name, ENEMYTYPE type, float hp, FixedChance.ChanceToDrop drop)
    {
        GameObject e = Obj(name).Body(false, 5).Box(2, 2, 2, false);
        // Relies on Body having added the Rigidbody that GetComponent finds.
        e.GetComponent<Rigidbody>().mass = 20;
        e.tag = "Enemy";
        e.Add<CharacterStatus>(c => { c.Hp = c.MaxHp = hp; c.StandardDeathPrefab = DeathEffect; });
        e.Add<GenericEnemyScript>(g => g.enemyType = type);
        e.Add<AllFlags>(f => { f.PlayerCanDamage = true; f.DestroyPlayerBulletsThatHitMe = true; });
        e.Add<CurrentState>();
        e.Add<IGotLoot>();
        e.Add<IGotMicroBattery>(m => m.DropMicroBatteryChance = drop);
        e.Add<MouseTarget>();
        Obj("Model", e).Mesh(name).With<Animator>();
        Obj("SkillSpawnPoint", e, 0, 0, 1.5f);
        return e;
    }

    static GameObject Bullet(string name)
    {
        // Every bullet gets a trigger sphere of radius 0.5.
        return Obj(name).Mesh(name).Body().With<SphereCollider>(s => { s.radius = 0.5f; s.isTrigger = true; });
    }

    /// <summary>Fills the ObjectPool with the prefabs the scripts ask it for by name.</summary>
    public static void Pool(int wallCheckers)
    {
        // Find returns null if no "Globals" object exists yet, so that object must be built before
        // Pool.
        GameObject v = GameObject.Find("Globals");
        GameVariablesClass vars = v.GetComponent<GameVariablesClass>();
        List<GameObject> prefabs = new List<GameObject>();
        List<int> amounts = new List<int>();
        // Each call appends the prefab and its count at the same index, keeping the two lists
        // aligned.
        System.Action<GameObject, int> pool = (go, n) => { prefabs.Add(Prefab(go)); amounts.Add(n); };

        GameObject tower = Enemy("EnemyTowerShooter", ENEMYTYPE.SHOOTER, vars.EnemyTowerShooterHealth, FixedChance.ChanceToDrop.Always);
        pool(tower.With<EnemyTowerShooter>(), 3);
        pool(Enemy("EnemySplitShooter", ENEMYTYPE.SHOOTER, vars.EnemyTowerShooterHealth, FixedChance.ChanceToDrop.OneThird).With<EnemySplitShooter>(), 3);
        pool(Enemy("EnemyCharger", ENEMYTYPE.CHARGER, vars.EnemyChargerHealth, FixedChance.ChanceToDrop.OneQuarter).With<EnemyCharger>(), 3);

        GameObject sworder = Enemy("EnemySwordShielder", ENEMYTYPE.CHARGER, vars.EnemySworderHealth, FixedChance.ChanceToDrop.OneThird);
        // Finds the "Model" child by the name Enemy gives it.
        GameObject body = sworder.transform.FindChild("Model").gameObject;
        // One EnemyAttackState is shared by the A.I. and ChargeAttack, so both read and write the
        // same state.
        EnemyAttackState state = sworder.Add<EnemyAttackState>();
        EnemySwordShielder ai = sworder.Add<EnemySwordShielder>(s => { s.MyState = state; s.MyMainBody = body; });
        GameObject shields = Obj("MainSwordShields", sworder);
        ai.MainSwordShields = shields.transform;
        // The A.I. component exists before the blades, so each blade's MyOwnerAI is set and each
        // blade transform joins SubsSwordShield.
        for (int i = 0; i < 2; i++)
        {
            // i = 0 puts the blade at x = -1.5, and i = 1 at x = 1.5, one on each side of the
            // body.
            GameObject blade = Obj("SwordShield" + i, shields, i == 0 ? -1.5f : 1.5f, 0, 0).Mesh("SwordShield").Box(1, 2, 1, true);
            blade.Add<SwordShieldAttack>(a => a.MyOwnerAI = ai);
            ai.SubsSwordShield.Add(blade.transform);
        }
        sworder.Add<ChargeAttack>(c => { c.MyState = state; c.MyMainBody = body.transform; });
        pool(sworder, 3);

        GameObject summoner = Enemy("EnemySummoner", ENEMYTYPE.SUMMONEER, vars.EnemyBoomerHealth, FixedChance.ChanceToDrop.FiftyFifty).With<EnemySummoner>();
        Obj("SkillPosition", summoner, 0, 0, 3);
        pool(summoner, 2);
        GameObject boomer = Enemy("EnemyBoomer", ENEMYTYPE.BOOMER, vars.EnemyBoomerHealth, FixedChance.ChanceToDrop.Never).With<EnemyBoomer>();
        pool(boomer, 4);
        pool(Enemy("EnemyShielder", ENEMYTYPE.SHIELDER, vars.EnemyShielderHealth, FixedChance.ChanceToDrop.OneThird).With<EnemyShielder>(), 2);

        pool(Bullet("Bullet").With<PlayerBulletScript>().With<DamageDetails>(), 20);
        pool(Bullet("EnemyBullet").With<EnemyBulletScript>(), 20);
        pool(Bullet("EnemyBullet2").With<EnemyBulletScript>(), 20);
        pool(Bullet("EnemyPuzzleBullet").With<EnemyPuzzleBulletScript>(), 10);
        GameObject ddos = Obj("EnemyDDOSPrefab").Mesh("EnemyDDOS").With<EnemyDDOSScript>();
        // The laser child starts inactive inside the pooled prefab.
        Obj("DDOSLaser", ddos).Mesh("DDOSLaser").SetActive(false);
        pool(ddos, 2);
        GameObject shield = Obj("Shield").Mesh("Shield").Body(true).With<ShieldLogic>();
        Obj("ShieldCubeBlocker", shield).Box(3, 3, 3, true).With<AllFlags>(f => f.DestroyPlayerBulletsThatHitMe = true);
        pool(shield, 2);
        GameObject bar = Obj("HealthBar");
        // The "Life" child is created inside the lambda, after bar exists, and its transform
        // becomes lifebar.
        bar.Add<HealthBarLogic>(h => h.lifebar = Obj("Life", bar).Mesh("HealthBar").transform);
        pool(bar, 10);
        pool(Obj("MicroBatteryLoot").Mesh("MicroBatteryLoot").Box(1, 1, 1, true).With<LootDrop>(), 5);
        pool(MBSprite, 10);
        GameObject checker = Obj("AStarWallChecker").Mesh("Open").Box(0.9f, 0.9f, 0.9f, true).Body(true);
        checker.Add<AStarOneWall>(a => { a.open = Mat("Open"); a.blocked = Mat("Blocked"); });
        // The wall-checker count comes from the caller; the other counts are fixed.
        pool(checker, wallCheckers);

        // Built last, after every pool call, because the arrays are copies of the lists at this
        // point.
        Obj("ObjectPool").Add<ObjectPool>(p => { p.objectPrefabs = prefabs.ToArray(); p.amountToBuffer = amounts.ToArray(); });
    }
}
