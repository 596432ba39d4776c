/*
 * Describes a level's enemy waves as XML. The SpawnData root holds Wave entries, and each Wave
 * lists EnemyData records that give the spawn point, the enemy type, the count, the interval
 * between spawns, and the health and damage scale. Load reads the text asset
 * "SpawnData/<name>_SpawnData" from Resources, and Save writes this object under
 * Assets/Resources/SpawnData with the same name pattern. WaveCount is the index of the wave in
 * progress and is advanced by Spawner. WaveCompleted reports when WaveCount has passed the last
 * wave, or in endless mode wraps it back instead.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class EnemyData
{
    [XmlAttribute("SpawnerID")]
    public int SpawnerID = 1;
    [XmlAttribute("EnemyName")]
    public string EnemyName = "Unamed";
    [XmlAttribute("NumToSpawn")]
    public int NumToSpawn = 1;
    [XmlAttribute("TimeInterval")]
    public float TimeInterval = 5;
    [XmlAttribute("Hp_Modifier")]
    public float Hp_Modifier = 1;
    [XmlAttribute("Dmg_Modifier")]
    public float Dmg_Modifier = 1;
}

[XmlInclude(typeof(Wave))]
[XmlRoot("SpawnData")]
public class SpawnData
{
    /// <summary>
    /// Fields marked XmlIgnore hold runtime state only and never reach the file.
    /// </summary>
    [XmlIgnore]
    public int EnemyCount;
    [XmlIgnore]
    public int WaveCount;
    public bool EndlessMode;
    [XmlArray("AllWaves"), XmlArrayItem("Wave")]
    public List<Wave> AllWaves = new List<Wave>();
    [XmlIgnore]
    private string FolderPath = "Assets/Resources/SpawnData/";
    [XmlIgnore]
    public string Suffix = "_SpawnData";
    [XmlIgnore]
    public string FileName = "Template";
    
    public void Save()
    {
        var serializer = new XmlSerializer(typeof(SpawnData));
        var stream = new FileStream(FolderPath + FileName + Suffix + ".xml", FileMode.Create);
        serializer.Serialize(stream, this);
        stream.Close();
    }

    public void Load(string filename)
    {
        FileName = filename;

        XmlSerializer serializer = new XmlSerializer(typeof(SpawnData));
        // Resources.Load takes the path without the extension; a file written by Save with the
        // same FileName is the asset read here.
        TextAsset _asset = (TextAsset)Resources.Load("SpawnData/" + FileName + Suffix);
        StringReader textReader = new StringReader(_asset.text);
        DebugUtils.Assert(textReader != null, "Xml Loading Error");
        
        // Only the wave list is copied over, and this object's other fields stay as they were.
        SpawnData SpawnerData = serializer.Deserialize(textReader) as SpawnData;
        AllWaves.Clear();
        foreach (Wave a in SpawnerData.AllWaves)
            AllWaves.Add(a);
        textReader.Close();
    }

    public void DebugPrintAll()
    {
        foreach (Wave a in AllWaves)
        {
            Debug.Log("WaveCondition_TimeLimit = " + a.TimeLimit);
            Debug.Log("WaveCondition_NoMonster = " + a.KillAll);

            foreach (EnemyData enemyData in a.AllEnemyDetails)
                Debug.Log("  " + enemyData.SpawnerID + ":  EnemyName = "
                    + enemyData.EnemyName + ", NumToSpawn = " + enemyData.NumToSpawn);
        }
    }
    
    public void GenerateContent()
    {
        AllWaves.Add(new Wave());
        AllWaves[0].AllEnemyDetails.Add(new EnemyData());
        AllWaves[0].AllEnemyDetails.Add(new EnemyData());
        AllWaves.Add(new Wave());
        AllWaves[0].AllEnemyDetails.Add(new EnemyData());
    }

    public int NumOfWaves()  {return AllWaves.Count;}
    /// <summary>
    /// For example, with 3 waves and WaveCount 3, endless mode wraps the count to 0 and returns
    /// false; otherwise the method returns true.
    /// </summary>
    public bool WaveCompleted() 
    {
        if(EndlessMode)
            WaveCount = WaveCount % NumOfWaves();

        return WaveCount >= NumOfWaves(); 
    }
};
