/*
 * Takes a pooled effect object, places it at the enemy's position and plays a charge-up sound
 * there. The action keeps no reference to the spawned object.
 */
using UnityEngine;

public class ActionStartEnemyDDOS : AIAction 
{
    public ActionStartEnemyDDOS()
    {
        m_name = "Jump";
    }

    public override AIAction CloneSelf()
    {
        return new ActionStartEnemyDDOS();
    }

    public override void DoThis()
    {
        GameObject temp = ObjectPool.instance.GetObjectForType("EnemyDDOSPrefab",false);
		temp.transform.position = m_GameObject.transform.position;
        SFX_List.instance.PlayOnce(SFX_List.SFX_Name.DDOSChargeUp_1,m_GameObject.transform.position,1);
    }
}
