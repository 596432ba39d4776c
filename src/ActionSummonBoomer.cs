/*
 * Spawns a pooled boomer enemy at the summoner's SkillPosition child, tells the Spawner one more
 * enemy exists, and plays the spawn sound at the summoner.
 */
using UnityEngine;

public class ActionSummonBoomer : AIAction 
{
    public ActionSummonBoomer()
    {
        m_name = "ActionSummonBoomer";
    }

    public override AIAction CloneSelf()
    {
        return new ActionSummonBoomer();
    }
	
    public override void DoThis()
    {
        GameObject temp = ObjectPool.instance.GetObjectForType("EnemyBoomer", false);
        // FindChild returns null when no child has that name, so the summoner needs a
        // SkillPosition child.
        temp.transform.position = m_GameObject.transform.FindChild("SkillPosition").transform.position;
        Spawner.instance.AddSpawnCount();
        SFX_List.instance.PlayOnce(SFX_List.SFX_Name.SpawnerSpawn, m_GameObject.transform.position, 1);
    }
}
