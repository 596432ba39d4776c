/*
 * Shows the HUD icons for the current status effect. UpdateStatusEffects hides every icon first,
 * then enables the one or two icons that match the effect and places them with SetPos. The first
 * icon sits at local y 0 and a second one 55 units below it. An effect with no case, such as None,
 * leaves all icons hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatusEffectUpdater : MonoBehaviour 
{
	/// <summary>
	/// Variables
	/// </summary>
	public List<UISprite> StatusSprite = new List<UISprite>();
	private float YOffset = -55.0f;

	/// <summary>
	/// Set in Start, so it is still null for any caller that runs before this object's Start.
	/// </summary>
	public static StatusEffectUpdater Instance = null;

	// Use this for initialization
	void Start () 
	{
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// StatusSprite must be ordered Electrocution, Slow, FogOfWar, EnemyRegen, DefenceWeakened,
	/// Regen, so it needs at least six entries.
	/// </summary>
	public void UpdateStatusEffects(FlashInMsg.MessageContent effect)
	{
		foreach(var item in StatusSprite)
			item.enabled = false;

		switch(effect)
		{
		    case (FlashInMsg.MessageContent.Electrocution):
			{
                StatusSprite[0].enabled = true;
                StatusSprite[0].transform.localPosition = SetPos(StatusSprite[0].transform.localPosition, true);
                break;
			}

            case (FlashInMsg.MessageContent.Slow):
			{
			    StatusSprite[1].enabled = true;
                StatusSprite[1].transform.localPosition = SetPos(StatusSprite[1].transform.localPosition, true);
                break;
			}

            case (FlashInMsg.MessageContent.FogOfWar):
			{
			    StatusSprite[2].enabled = true;
                StatusSprite[2].transform.localPosition = SetPos(StatusSprite[2].transform.localPosition, true);
                break;
			}

            case (FlashInMsg.MessageContent.EnemyRegen):
			{
			    StatusSprite[3].enabled = true;
                StatusSprite[3].transform.localPosition = SetPos(StatusSprite[3].transform.localPosition, true);
                break;
			}

            case (FlashInMsg.MessageContent.DefenceWeakened):
			{
			    StatusSprite[4].enabled = true;
                StatusSprite[4].transform.localPosition = SetPos(StatusSprite[4].transform.localPosition, true);
                break;
			}

            // The Regen icon keeps whatever local position it already has.
            case (FlashInMsg.MessageContent.Regen):
			{
			    StatusSprite[5].enabled = true;
                break;
			}

            // Combined effects stack two icons: fog at y 0, enemy regen at y -55.
            case (FlashInMsg.MessageContent.FogAndEnemyRegen):
			{
				StatusSprite[2].enabled = true;
                StatusSprite[2].transform.localPosition = SetPos(StatusSprite[2].transform.localPosition, true);
				StatusSprite[3].enabled = true;
                StatusSprite[3].transform.localPosition = SetPos(StatusSprite[3].transform.localPosition, false); 
			    break;
			}

            case (FlashInMsg.MessageContent.SlowAndDefenceWeakened):
			{
			    StatusSprite[1].enabled = true;
                StatusSprite[1].transform.localPosition = SetPos(StatusSprite[1].transform.localPosition, true);
			    StatusSprite[4].enabled = true;
                StatusSprite[4].transform.localPosition = SetPos(StatusSprite[4].transform.localPosition, false);	
                break;
			}
		}
	}

	// Used for pos set
	private Vector3 SetPos(Vector3 pos, bool firstText)
	{
		// Only y changes; x and z of the passed position are kept.
		float offset = (firstText) ? 0.0f : YOffset;
		pos.y = offset;
		return pos;
	}

}
