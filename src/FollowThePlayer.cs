/*
 * Moves this object across the horizontal plane toward the player's position, clamped to a box of
 * ±10 on x and ±15 on z around the nearest room spawn trigger. Height is never changed, and each
 * physics step closes part of the remaining gap, so the motion eases in instead of snapping.
 */
using UnityEngine;

public class FollowThePlayer : MonoBehaviour {

    private GameObject player;
    private float boarderLimitX=10;
    private float boarderLimitZ=15;

	// Use this for initialization
	void Start () {
        player = Globals.PlayerObject;
        DebugUtils.Assert(player);

    }
	
	void FixedUpdate () {
        Vector3 toDes = new Vector3();
        RoomSpawnTrigger nearestTrigger = RoomSpawnTrigger.GetNearestSpawn();
        DebugUtils.Assert(nearestTrigger);

        Vector3 relativeDist = new Vector3();
        // This starts as the player's offset from the trigger, then each axis is overwritten with
        // a world coordinate. For example, with the trigger at x=100 and the player at x=115, the
        // offset 15 is above 10, so the target x becomes 110.
        relativeDist = player.transform.position - nearestTrigger.transform.position;

        if (relativeDist.x > boarderLimitX)
        {
            relativeDist.x = nearestTrigger.transform.position.x + boarderLimitX;
        }
        else if (relativeDist.x < -boarderLimitX)
        {
            relativeDist.x = nearestTrigger.transform.position.x - boarderLimitX;
        }
        else { relativeDist.x = player.transform.position.x;}

        if (relativeDist.z > boarderLimitZ)
        {
            relativeDist.z = nearestTrigger.transform.position.z + boarderLimitZ;
        }
        else if (relativeDist.z < -boarderLimitZ)
        {
            relativeDist.z = nearestTrigger.transform.position.z - boarderLimitZ;
        }
        else { relativeDist.z = player.transform.position.z;}

        toDes = relativeDist - transform.position;
        toDes.y = 0;
        // Dividing by 0.3 and scaling by deltaTime moves about 1/15 of the gap per step when the
        // step is 0.02 s.
        toDes /= 0.3f;
        transform.position += toDes * Time.deltaTime;
		
	}
}
