/*
 * Tracks rooms for the minimap and handles room entry. The static EnterNewRoom scans objects
 * tagged RoomChecker for the first one within RoomSize of the player. For that room it moves the
 * MinimapMe marker, advances roomState, sets Globals.IsDoorsClosed, shows door markers from the
 * parent's RoomLogic, clears enemies and loads the room's spawner data.
 */
using UnityEngine;

public class RoomSpawnTrigger : MonoBehaviour {

	public enum RoomState { UNKNOWN = 0, EXISTS, ENTERED, EXPLORED };
    public float RoomSizeSquared;
	public RoomState roomState = RoomState.UNKNOWN;

    private float RoomSize = 45.0f;

	private void Awake()
	{
        // 45 squared is 2025, so a player whose squared distance is at most 2025 (within 45 units)
        // counts as inside, with no square root needed.
        RoomSizeSquared = RoomSize * RoomSize;
	}

	private void Start()
	{

        // The minimap tile starts hidden, except in the room whose parent is named StartPoint.
        transform.FindChild("MinimapPlane").transform.gameObject.SetActive(false);

        if (transform.parent.name == "StartPoint") {
            transform.FindChild("MinimapPlane").transform.gameObject.SetActive(true);
        }

	}

    /// <summary>
    /// Only rooms whose parent is named CheckpointRoom react: their tile is shown and faded over
    /// one second to the colour (1, 0.2, 0.2).
    /// </summary>
    void Unlock() {
        if (transform.parent.name == "CheckpointRoom") {
            transform.FindChild("MinimapPlane").transform.gameObject.SetActive(true);
            iTween.ColorTo(transform.FindChild("MinimapPlane").gameObject, new Color(1.0f, 0.2f, 0.2f, 1.0f), 1.0f);
        }
    }

    public static void EnterNewRoom() {
        GameObject[] GameobjList = GameObject.FindGameObjectsWithTag("RoomChecker");
        for (int i = 0; i < GameobjList.Length; ++i) {
            float distance_squared = (GameobjList[i].transform.position - Globals.PlayerObject.transform.position).sqrMagnitude;
            float sqr_room_size = GameobjList[i].GetComponent<RoomSpawnTrigger>().RoomSizeSquared;

            // If the player is nearby
			if (distance_squared <= sqr_room_size){
				RoomSpawnTrigger target = GameobjList[i].GetComponent<RoomSpawnTrigger>();
				Vector3 newMinimap = target.transform.position;
				newMinimap.y = 101.0f;
				GameObject.Find ("MinimapMe").transform.position = newMinimap;
				SFX_List.instance.PlayOnce(SFX_List.SFX_Name.ChangeRoom, GameobjList[i].transform.position, 1.0f);

	        	// UNKNOWN and EXISTS become ENTERED and reveal the tile. Entering an ENTERED room
	        	// closes the doors, and entering an EXPLORED one opens them; nothing here moves a
	        	// room to EXPLORED.
	        	switch(target.roomState) {
						case RoomSpawnTrigger.RoomState.UNKNOWN:
							target.roomState = RoomSpawnTrigger.RoomState.ENTERED;
							target.transform.FindChild("MinimapPlane").transform.gameObject.SetActive(true);
						break;

	        			case RoomSpawnTrigger.RoomState.EXISTS:
							target.roomState = RoomSpawnTrigger.RoomState.ENTERED;
							target.transform.FindChild("MinimapPlane").transform.gameObject.SetActive(true);
	        				break;

	        			case RoomSpawnTrigger.RoomState.EXPLORED:
	        				target.roomState = RoomSpawnTrigger.RoomState.EXPLORED;
							// Global manage door.. open it
							Globals.IsDoorsClosed = false;
	        				break;

	        			case RoomSpawnTrigger.RoomState.ENTERED:
	        				Globals.IsDoorsClosed = true;
	        				break;

	        			default:
	        				Debug.Break();
	        				break;
	        		}

				if(target.transform.parent.GetComponent<RoomLogic>().TopDoor != RoomLogic.DoorStatus.NODOOR){
					target.transform.FindChild("MinimapTop").transform.gameObject.SetActive(true);
				}
				if(target.transform.parent.GetComponent<RoomLogic>().BottomDoor != RoomLogic.DoorStatus.NODOOR){
					target.transform.FindChild("MinimapBottom").transform.gameObject.SetActive(true);
				}
				if(target.transform.parent.GetComponent<RoomLogic>().LeftDoor != RoomLogic.DoorStatus.NODOOR){
					target.transform.FindChild("MinimapLeft").transform.gameObject.SetActive(true);
				}
				if(target.transform.parent.GetComponent<RoomLogic>().RightDoor != RoomLogic.DoorStatus.NODOOR){
					target.transform.FindChild("MinimapRight").transform.gameObject.SetActive(true);
				}

	        	// The parent room's name is the key passed to the spawner, after all current
	        	// enemies are killed.
	        	string roomName = GameobjList[i].transform.parent.name;
	        	Globals.KillAllEnemies();
	        	Spawner.instance.LoadSpawnerData(roomName);
	        	Globals.CurrentRoom = target;
    			return;
            }
        }
		Debug.Log("no room found");
    }

    /// <summary>
    /// Returns the first RoomChecker within the radius in FindGameObjectsWithTag order, not the
    /// closest one. If none is in range, it asserts and returns null.
    /// </summary>
    public static RoomSpawnTrigger GetNearestSpawn() {
        GameObject[] GameobjList = GameObject.FindGameObjectsWithTag("RoomChecker");
        RoomSpawnTrigger res_room = null;
        for (int i = 0; i < GameobjList.Length; ++i) {
            float distance_squared = (GameobjList[i].transform.position - Globals.PlayerObject.transform.position).sqrMagnitude;
            float sqr_room_size = GameobjList[i].GetComponent<RoomSpawnTrigger>().RoomSizeSquared;

            // If the player is nearby
            if (distance_squared < sqr_room_size) {
                return GameobjList[i].GetComponent<RoomSpawnTrigger>();
            }
        }
        DebugUtils.Assert(res_room != null, "unable to find nearest spawn");
        return res_room;
    }

	void Update()
    {
	}

	void OnTriggerEnter(Collider col)
	{
	}

	void OnTriggerExit(Collider col)
	{
	}


}
