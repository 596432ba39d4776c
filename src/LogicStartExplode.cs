/*
 * Starts a boomer's explosion once the player comes within 6 units. From then on it reports true
 * for as long as startExplode stays set.
 */
using UnityEngine;

public class LogicStartExplode : AILogic
{
	public LogicStartExplode()
	{
		m_name = "LogicStartExplode";
	}

	public override AILogic CloneSelf()
	{
		return new LogicStartExplode();
	}

	public override bool Evaluate()
	{
        // 36 is 6 squared, compared against the squared distance.
        if (Vector3.SqrMagnitude(Globals.PlayerObject.transform.position - m_GameObject.transform.position) < 36)
        {
            m_GameObject.GetComponent<EnemyBoomer>().startExplode = true; 
		    // Checking the animator flag first means the charge sound plays only on the call that
		    // sets Explode.
		    if(!m_GameObject.GetComponentInChildren<Animator>().GetBool("Explode"))
            {
                SFX_List.instance.PlayOnce(SFX_List.SFX_Name.BoomerCharge,  m_GameObject.transform.position,1);
		    }
            m_GameObject.GetComponentInChildren<Animator>().SetBool("Explode",true);
        }
		if (m_GameObject.GetComponent<EnemyBoomer>().startExplode)
		{
			return true;
		}
		return false;
	}
}
