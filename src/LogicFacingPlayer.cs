/*
 * True when the player lies within ErrorRange degrees of MainBody's forward, ignoring any height
 * difference.
 */
using UnityEngine;

public class LogicFacingPlayer : AILogic
{
	GameObject MainBody;
    float ErrorRange = 15;
    public LogicFacingPlayer(GameObject main_body, float range)
    {
        MainBody = main_body;
        ErrorRange = range;
        m_name = "LogicFacingPlayer";
    }

    public override AILogic CloneSelf()
    {
        return new LogicFacingPlayer(MainBody, ErrorRange);
    }

	public override bool Evaluate()
	{

        Vector3 playerRelativeVector = Globals.PlayerObject.transform.position - MainBody.transform.position;
        playerRelativeVector.y = 0;

        // Vector3.Angle gives 0 to 180 degrees. With a range of 15, the player must be less than
        // 15 degrees off to either side.
        float angleBetween = Vector3.Angle(playerRelativeVector, MainBody.transform.forward);
        return angleBetween < ErrorRange;
    }
}
