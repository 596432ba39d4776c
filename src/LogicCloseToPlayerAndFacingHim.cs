/*
 * True when the player is within ErrorRange degrees of MainBody's forward and within the given
 * distance of m_GameObject.
 */
using UnityEngine;

public class LogicCloseToPlayerAndFacingHim : AILogic
{
    private GameObject MainBody;
    private float SqrDistance = 1;
    private float ErrorRange = 15;
    public LogicCloseToPlayerAndFacingHim(float distance, GameObject main_body, float range)
    {
        m_name = "LogicCloseToPlayerAndFacingHim";
        // Stores the squared distance to skip a square root on each call. A distance of 3 becomes
        // 9, and CloneSelf takes the root to pass 3 back.
        SqrDistance = distance * distance;
        MainBody = main_body;
        ErrorRange = range;
    }

    public override AILogic CloneSelf()
    {
        return new LogicCloseToPlayerAndFacingHim(Mathf.Sqrt(SqrDistance), MainBody, ErrorRange);
    }

    public override bool Evaluate()
    {
        Vector3 playerRelativeVector = Globals.PlayerObject.transform.position - MainBody.transform.position;
        // Flattening removes height from the angle, but MainBody's forward keeps any pitch.
        playerRelativeVector.y = 0;

        float angleBetween = Vector3.Angle(playerRelativeVector, MainBody.transform.forward);
        return (angleBetween < ErrorRange && Vector3.SqrMagnitude(m_GameObject.transform.position - Globals.PlayerObject.transform.position) <= SqrDistance);

    }
}
