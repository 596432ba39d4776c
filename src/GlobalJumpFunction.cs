/*
 * Runs the jump from one room to the next. CameraTrigger fills the static dir and SongName while
 * the player stands in a trigger, and Space then calls MoveToRoom if a direction is set, the doors
 * are open and no narrative is running. That call plays the new song, closes the doors, takes
 * control away from the player and the camera, stops the Spawner, and puts the player on the
 * current trigger. It then tweens the player and CameraHolder by the same offset. After 0.9 s,
 * DelayedNewRoom tells RoomSpawnTrigger to enter the new room, and the camera tween sends
 * GiveCameraControl when it finishes.
 */
using UnityEngine;
using System.Collections;

public class GlobalJumpFunction : MonoBehaviour {
	private float RoomSize=60f;
	private float MoveBy=49.9f;
	private float MoveByHorizonal=49.9f;
	public static string SongName="NoSong";
	public static CameraScript.CameraDirection dir = CameraScript.CameraDirection.NONE;
	// Use this for initialization

	void  Start (){
		RoomSize++;RoomSize--;
	}

	void Update ()
	{
		if( Input.GetKeyDown(KeyCode.Space) && dir != CameraScript.CameraDirection.NONE 
		    && !Globals.IsDoorsClosed
            && !MessageSystem.instance.InNarrative)
        {
            StatusEffectUpdater.Instance.UpdateStatusEffects(FlashInMsg.MessageContent.None);
            MoveToRoom(Globals.PlayerObject.collider);
		}
	}
	
	public static void SetSongName( string sname )
	{
		SongName = sname;
	}

    // For Trigger Area -> Move to new room
    private void MoveToRoom(Collider col)
    {
		if(col.tag == "Player" && !Globals.IsDoorsClosed )
		{
			Vector3 CalculatedMove = new Vector3();

			// Every jump also rises 0.5 on y. For example, a RIGHT jump from a trigger at x=20
			// tweens the player to x=69.9.
			switch(dir)
			{
				case CameraScript.CameraDirection.UP:
					CalculatedMove = new Vector3(0,0.5f,MoveByHorizonal);
					break;
				case CameraScript.CameraDirection.DOWN:
					CalculatedMove = new Vector3(0,0.5f,-MoveByHorizonal);
					break;
				case CameraScript.CameraDirection.LEFT:
					CalculatedMove = new Vector3(-MoveBy,0.5f,0);
					break;
				case CameraScript.CameraDirection.RIGHT:
					CalculatedMove = new Vector3(MoveBy,0.5f,0);
					break;
			}
			
			// "NoSong" means the current music keeps playing.
			if(SongName != "NoSong")
			{
				BGMusicBox.instance.Play(SongName);
			}

            Globals.CameraHasControl = false;
            Globals.IsDoorsClosed = true;
            Globals.IsQuestCompleted = false;
            Globals.SetDoorTriggersStatus(false);

            Globals.Force1SecondLock = 0f;
            QuestSystem.QuestStarted = true;

			Globals.PlayerObject.rigidbody.velocity = new Vector3(0,0,0);
			Globals.PlayerHasControl = false;
			Spawner.instance.StopSpawner();
			// Snapping to the trigger first means every jump from that trigger starts at the same
			// point and ends at the same point.
			Globals.PlayerObject.transform.position = Globals.CurrentJumpTrigger.transform.position;
            iTween.MoveTo(Globals.PlayerObject, Globals.PlayerObject.transform.position
                + CalculatedMove, DungeonCrawlerCameraWithJump.SpeedOfJump);

            PlayerSpecificBehaviours.JumpingTime = 1;
            StartCoroutine(DelayedNewRoom());
			
			GameObject CameraToMove = GameObject.Find("CameraHolder");
			if(CameraToMove)
			{
				Vector3 desPos = CameraToMove.transform.position + CalculatedMove;

				iTween.MoveTo(CameraToMove, iTween.Hash("x",desPos.x, "y", desPos.y,"z",desPos.z,
					"time",DungeonCrawlerCameraWithJump.SpeedOfJump, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "GiveCameraControl"));
			}
			else
			{
				print("CameraTrigger unable to find camera");
				// Debug.Break pauses the editor so the missing CameraHolder is noticed.
				Debug.Break();
			}
		}
	}

    private IEnumerator DelayedNewRoom()
    {
        // With the default SpeedOfJump of 0.75 s, the new room is entered after both tweens have
        // ended.
        yield return new WaitForSeconds(0.9f);
        RoomSpawnTrigger.EnterNewRoom();
    }

}
