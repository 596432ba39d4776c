/*
 * Spawns enemies wave by wave from a SpawnData file. LoadSpawnerData resets the counters, loads
 * the file and queues the first wave's entries by spawn point ID. On each active Update,
 * CheckForNextWave queues the next wave once the current wave's WaveReady holds, and
 * SpawnMonsterInQueue starts a SpawnMonster coroutine for each spawn point that is idle and has
 * entries waiting. Each coroutine takes enemies from ObjectPool at its interval, scales their
 * health and damage, and places them at the level's SP child. SpawnIndex goes up on every load and
 * stop, and coroutines carrying an older index quit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Spawner : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        // A second Spawner pauses the editor and then takes over the instance anyway.
        if (Spawner.instance != null) Debug.Break();
        Spawner.instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Time keeps counting across waves and is reset only by a load; it is passed to WaveReady.
        TimePassed += Time.deltaTime;

        if (SpawnerActive)
        {
            CheckForNextWave();
            SpawnMonsterInQueue();
        }
    }

    public void LoadSpawnerData(string filename)
    {
        Filename = filename;
        // Raising the index makes coroutines from the earlier load stop at their next wake-up.
        SpawnIndex++;

        MonsterSpawnQueues.Clear();
        MonsterSpawnRunning.Clear();
        SpawnerPos.Clear();
        TimePassed = 0;
        Num_MonsterSpawned = 0;
        Num_MonsterKilled = 0;
        // Load does not touch WaveCount, so it is reset here first.
        sData.WaveCount = 0;
        sData.Load(filename);
        LoadFirstWave();
        SpawnerActive = true;
    }

    private void LoadFirstWave()
    {
        // A file with no waves makes this index throw.
        foreach (EnemyData data in sData.AllWaves[sData.WaveCount].AllEnemyDetails)
        {
            AddToMonsterQueue(data);
            // The count goes up when an entry is queued, not when an enemy appears. Spawned minus
            // killed therefore includes enemies still waiting: with 8 queued and 5 killed,
            // WaveReady sees 3.
            Num_MonsterSpawned += data.NumToSpawn;
        }
    }

    private void AddToMonsterQueue(EnemyData eData)
    {
        // The first entry for an ID creates its queue and an idle flag; later entries for the same
        // ID wait their turn.
        if (!MonsterSpawnQueues.ContainsKey(eData.SpawnerID))
        {
            MonsterSpawnQueues.Add(eData.SpawnerID, new List<EnemyData>());
            MonsterSpawnRunning.Add(eData.SpawnerID, false);
        }

        MonsterSpawnQueues[eData.SpawnerID].Add(eData);
    }

    private void CheckForNextWave()
    {
        if (!sData.WaveCompleted() && sData.AllWaves[sData.WaveCount].WaveReady(TimePassed,
            Num_MonsterSpawned - Num_MonsterKilled))
        {
            sData.WaveCount++;
            // In endless mode, WaveCompleted has just wrapped WaveCount, so the first wave is
            // queued again.
            if (!sData.WaveCompleted())
                foreach (EnemyData eData in sData.AllWaves[sData.WaveCount].AllEnemyDetails)
                {
                    AddToMonsterQueue(eData);
                    Num_MonsterSpawned += eData.NumToSpawn;
                }
        }
    }

    private void SpawnMonsterInQueue()
    {
        // SpawnMonster's coroutine sets a running flag as soon as it starts, so the loop walks a
        // copy of the flags.
        foreach( KeyValuePair<int,bool> run in new List<KeyValuePair<int,bool>>(MonsterSpawnRunning))
        {
            int keyCopy = run.Key; //copy of key in case done in foreach
            //Dictionary doesnt allow edit while inside forcearr
            if(!MonsterSpawnRunning[keyCopy] && MonsterSpawnQueues[keyCopy].Count != 0)
            {
                // The entry at the head of the queue runs as one coroutine, and the running flag
                // keeps the next entry for that ID waiting until the coroutine finishes.
                StartCoroutine(SpawnMonster(keyCopy, MonsterSpawnQueues[keyCopy][0].NumToSpawn,
                    MonsterSpawnQueues[keyCopy][0].TimeInterval,
                    MonsterSpawnQueues[keyCopy][0].EnemyName,
                    MonsterSpawnQueues[keyCopy][0].Hp_Modifier,
                    MonsterSpawnQueues[keyCopy][0].Dmg_Modifier, SpawnIndex));

                MonsterSpawnQueues[keyCopy].RemoveAt(0);
            }
        }
    }

    private IEnumerator SpawnMonster( int spawnAt, int toSpawn, float interval, string objectToSpawn,
        float hp_mod, float dmg_mod, int index )
    {
        MonsterSpawnRunning[spawnAt] = true;
        for (int count = 0; count < toSpawn; ++count)
        {         
            // The wait comes before each enemy. For example, 3 enemies at a 5 s interval appear at
            // 5, 10 and 15 s.
            yield return new WaitForSeconds(interval); 
            if (index != SpawnIndex) break; //Force break if index out of sync

            GameObject obj = ObjectPool.instance.GetObjectForType(objectToSpawn, false);
            CharacterStatus eStatus = obj.transform.GetComponent<CharacterStatus>();
            DebugUtils.Assert(eStatus != null, "Cannot find CharacterStatus");
            eStatus.UpsizeHealth(hp_mod);
            eStatus.UpsizeDamage(dmg_mod);

            // The spawn point is looked up once per ID for each load and then cached, so the spawn
            // sound plays only on that first lookup.
            if (!SpawnerPos.ContainsKey(spawnAt))
            {
                GameObject parent_level = GameObject.Find(Filename);
                DebugUtils.Assert(parent_level != null, "Cannot find Parent Level Obj named " + Filename);

                Transform spawn_pos = parent_level.transform.FindChild("SP" + spawnAt);
                DebugUtils.Assert(spawn_pos != null, "Cannot find Child SpawnPoint named SP" + spawnAt);
                SpawnerPos.Add(spawnAt, spawn_pos.position);

                //Play sound
                SFX_List.instance.PlayOnce(SFX_List.SFX_Name.Spawn, spawn_pos.position, 1);
            }
            obj.transform.position = SpawnerPos[spawnAt];

            //Code for instatiate particle system
            GameObject part = Instantiate(Resources.Load("Particles/SpawnParticleSystem"), obj.transform.position, Quaternion.AngleAxis(90, new Vector3(1.0f, 0.0f, 0.0f))) as GameObject;
            // Particles are parented under the shared holder object rather than left at the scene
            // root.
            part.transform.parent = Globals.ParticleSystemsHolderObject.transform;
        }
        // A coroutine left from an earlier load or a stop leaves the new load's flags alone.
        if (index == SpawnIndex) MonsterSpawnRunning[spawnAt] = false;
    }

    public void AddKillCount() { Num_MonsterKilled++; }
    public void AddSpawnCount() { Num_MonsterSpawned++; }

    /// <summary>
    /// For example, with every wave passed and 12 of 12 enemies killed, this returns true and also
    /// switches the spawner off.
    /// </summary>
    public bool KilledAllWaves()
    {
        bool rtn = instance.sData.WaveCompleted() && (Num_MonsterKilled >= Num_MonsterSpawned);

        if (rtn) SpawnerActive = false;
        return rtn;
    }

    /// <summary>
    /// Stopping empties the queues and raises SpawnIndex, so running coroutines quit at their next
    /// wake-up.
    /// </summary>
    public void StopSpawner()
    {
        SpawnerActive = false;
        SpawnIndex++;
        // Running flags are left as they are; the next LoadSpawnerData clears them.
        MonsterSpawnQueues.Clear();
    }

    public static string[] SpawnerNames = { "SP1", "SP2", "SP3", "SP4" };

    //State
    private bool SpawnerActive = false;
    /// <summary>
    /// This counts enemies queued by waves plus any reported through AddSpawnCount.
    /// </summary>
    public int Num_MonsterSpawned = 0;
    public int Num_MonsterKilled = 0;
    public int SpawnIndex = 0;
    public float TimePassed = 0;

    //SpawnData Related
    private SpawnData sData = new SpawnData();

    //dictionary to store the spawner queue
    private SortedDictionary<int, List<EnemyData>> MonsterSpawnQueues = new SortedDictionary<int, List<EnemyData>>();
    /// <summary>
    /// Each flag is true while a coroutine for that spawn point ID is running.
    /// </summary>
    private SortedDictionary<int, bool> MonsterSpawnRunning = new SortedDictionary<int, bool>();
    /// <summary>
    /// The cache of spawn positions is cleared on every load because each level has its own SP
    /// children.
    /// </summary>
    private SortedDictionary<int, Vector3> SpawnerPos = new SortedDictionary<int, Vector3>();
    /// <summary>
    /// The same name is used to load the data file and to find the level object that holds the SP
    /// children.
    /// </summary>
    private string Filename = string.Empty;

    public static Spawner instance = null;
}
