/*
 * Each DoThis clears the "OpenToSpawn" bool on the first Animator found on the owner or its
 * children.
 */
using UnityEngine;

public class ActionResetSummoneerAnimation : AIAction
{
	public ActionResetSummoneerAnimation() { m_name = "ActionResetSummoneerAnimation"; }

	public override AIAction CloneSelf() { return new ActionResetSummoneerAnimation(); }

	public override void DoThis()
	{
        m_GameObject.GetComponentInChildren<Animator>().SetBool("OpenToSpawn", false);
	}
}
