/*
 * Unlocks checkpoints one per UnlockNext call, in array order, through the static instance set in
 * Awake, and can show a paired story for each.
 */
using UnityEngine;

public class CheckpointUnlocker : MonoBehaviour 
{
	public GameObject[] checkpoints;
	public GameObject[] storyUnlocks;
	public static CheckpointUnlocker instance;
	int index;
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void UnlockNext()
	{
		if (index < checkpoints.Length) 
		{
			checkpoints[index].BroadcastMessage("Unlock");
			// storyUnlocks is read at the same index as checkpoints, so it needs at least as many
			// entries; a null entry skips the story.
			if (storyUnlocks[index])
			{
				storyUnlocks[index].SendMessage("ShowStory", SendMessageOptions.DontRequireReceiver);
			}
		}
		index++;
	}
}
