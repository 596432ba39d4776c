using UnityEngine;

public class SkillSpawner : MonoBehaviour 
{
    public GameObject skillPrefab;
    public SkillBase skillDetails;
    
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Has no effect; skills spawn through SkillBase.MakeSpawner.
    /// </summary>
    public void CreateSkillSpawner(Vector3 pos)
    {
    }
}
