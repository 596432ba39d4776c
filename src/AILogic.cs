using UnityEngine;

/// <summary>
/// An interface class for Logics part of the A.I
/// Users are required to do the following:
///		(1) Derive from AILogic
///		(2) Remember to Initiate the m_name in your constructor
///		(3) Override CloneSelf()
/// </summary>
public class AILogic
{
    public AILogic()
    {
        m_name = "AILogic Name Undefined in Code";
    }

    /// <summary>
    /// Not set by the constructor; most conditions read it, so it must be assigned before Evaluate.
    /// </summary>
    public GameObject m_GameObject { get; set; }
    public string m_name { get; set; }

    /// <summary>
    /// Copies a carbon copy of this class
    /// </summary>
    public virtual AILogic CloneSelf()
    {
        // Derived clones build a new instance, so their timers and counters restart rather than
        // being copied.
        return new AILogic();
    }

    /// <summary>
    /// This function gets called by FSM to evaluate state
    /// </summary>
    public virtual bool Evaluate()
    {
        // The base condition never fires.
        return false;
    }
}
