using UnityEngine;

/// <summary>
/// Quest state is static and shared across the scene; completion is checked only by whether all
/// spawner waves are killed.
/// </summary>
public class QuestSystem : MonoBehaviour 
{
	private enum TYPE_QUEST
	{
		QUESTKILL,
		QUESTKEY,
		QUESTSURVIVE
	}
	
	public static bool QuestStarted;
	public static bool QuestCompleted = true;
	public static int NumberToKill = 1;
	
	private TYPE_QUEST CurrentQuestType;
	public static int KillCount;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Returns true if the current quest completes
	private bool CheckForCompletion()
	{
		return Spawner.instance.KilledAllWaves();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
}
