using UnityEngine;

/// <summary>
/// Base for enemy actions. Clones do not carry m_GameObject, so it must be assigned again.
/// </summary>
public class AIAction
{
	public string m_name { get; set; }
	public GameObject m_GameObject { get; set; }//the GameObject the Action is on

	public AIAction()
	{
		this.m_name = "AIAction Name Undefined in Code";
	}

	public virtual void DoThis() {} //to be overriden by specific AI actions 
	public virtual AIAction CloneSelf() { return new AIAction(); } //to be overriden by specific AI actions 
}
