using UnityEngine;

//this is a dummy action, used for editor debug
public class ActionDoNothing : AIAction
{
	public ActionDoNothing() { m_name = "Do Nothing"; }

	public override AIAction CloneSelf() { return new ActionDoNothing(); }
	
	/// <summary>
	/// Left empty, so choosing this action has no effect in play.
	/// </summary>
	public override void DoThis() {}
}
