using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One wave of a room's spawn data. The next wave starts once this one is ready: all enemies
/// killed where KillAll is set, the room's elapsed time past TimeLimit where it is above 0, and at
/// once where neither is set.
/// </summary>
public class Wave
{
    [XmlAttribute("TimeLimit")]
    public float TimeLimit = 0;
    [XmlAttribute("KillAll")]
    public bool KillAll = true;
    [XmlArray("AllEnemyDetails"), XmlArrayItem("EnemyData")]
    public List<EnemyData> AllEnemyDetails = new List<EnemyData>();

    public bool WaveReady(float timePassed, int enemiesAlive)
    {
        if (KillAll && enemiesAlive <= 0)
            return true;
        if (TimeLimit > 0 && timePassed >= TimeLimit)
            return true;
        return !KillAll && TimeLimit <= 0;
    }
}
