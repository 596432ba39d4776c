using UnityEngine;

public class CameraScript : MonoBehaviour {
	
	public enum CameraDirection
	{
		UP,
		DOWN,
		LEFT,
		RIGHT,
		NONE
	};
	
	public static float MoveDuration = 2.0f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {		
	}
	
	public void GiveCameraControl()
	{
		Globals.CameraHasControl = true;
		Globals.PlayerHasControl = true;
	}
	
	/// <summary>
	/// Tweens the object tagged CameraHolder by one room size along X or Z over MoveDuration
	/// seconds. NONE does nothing.
	/// </summary>
	public static void MoveCameraDirection(CameraDirection dir, float roomsize)
	{//find the camera
		GameObject go = GameObject.FindGameObjectWithTag("CameraHolder");
		DebugUtils.Assert(go);
		// Debug.Break pauses only in the editor. After it the switch would still dereference a
		// null object.
		if(go == null){
			print("unable to find camera");
			Debug.Break();
		}
		
		//move the camera in the desired direction by the size of the room
		switch(dir)
		{
		case CameraDirection.UP:
			iTween.MoveBy(go, new Vector3(0,0,roomsize), MoveDuration);
			break;
		case CameraDirection.DOWN:
			iTween.MoveBy(go, new Vector3(0,0,-roomsize), MoveDuration);
			break;
		case CameraDirection.LEFT:
			iTween.MoveBy(go, new Vector3(-roomsize,0,0), MoveDuration);
			break;
		case CameraDirection.RIGHT:
			iTween.MoveBy(go, new Vector3(roomsize,0,0), MoveDuration);
			break;
		}
	}
}
