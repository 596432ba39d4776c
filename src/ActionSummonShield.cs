/*
 * Spawns a pooled shield and binds it to this enemy. It places the shield one unit above the enemy
 * at uniform scale ShieldSize and stores it on EnemyShielder.
 */
using UnityEngine;

public class ActionSummonShield : AIAction
{
    private float ShieldSize = 1;
    public ActionSummonShield()
    {
        m_name = "SummonShield";
    }

    public override AIAction CloneSelf()
    {
        return new ActionSummonShield();
    }

    public override void DoThis()
    {
        GameObject temp = ObjectPool.instance.GetObjectForType("Shield",false);
        temp.GetComponent<ShieldLogic>().target = m_GameObject;
		temp.transform.position = m_GameObject.transform.position + new Vector3(0, 1, 0);
        temp.transform.localScale = new Vector3(ShieldSize, ShieldSize, ShieldSize);
        // LogicCheckForShieldActive later reads this reference to reactivate the shield.
        m_GameObject.GetComponent<EnemyShielder>().shieldPrefab = temp;
    }
}
