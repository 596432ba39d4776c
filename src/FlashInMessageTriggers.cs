/*
 * Static hook that takes a FlashInTriggerType; calling it has no effect.
 */
using UnityEngine;

public class FlashInMessageTriggers : MonoBehaviour 
{
	public static void MessageTrigger (FlashInTriggerType type)
	{
	}
}
