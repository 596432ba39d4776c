/*
 * Dresses a room once at startup from four per-side door settings and a room type. Start walks a
 * fixed child hierarchy: CameraTriggers holds one trigger object per side, each with a NoDoor wall
 * and coloured door objects, and EmptyRoom holds a Floor. Sides without a door get their wall
 * pieces re-meshed and re-materialed for the room type, and the floor gets that type's material.
 * Sides with a door hide the wall, enable the trigger's collider, show one door object and pass a
 * song name to that side's CameraTrigger. Meshes and materials come from WallMeshHolder.instance
 * arrays indexed by room type.
 */
using UnityEngine;

public class RoomLogic : MonoBehaviour {

    /// <summary>
    /// Door kind for one side. NODOOR (0, the default for an unset field) leaves a solid wall.
    /// Every other value makes Start open that side, choose a door object by colour group
    /// (checkpoint, the four monster values, treasure or chaos) and pick a song name.
    /// </summary>
    public enum DoorStatus { NODOOR = 0, MONSTERROOM, TREASUREROOM, CHECKPOINTROOM, MONSTERROOM_2, MONSTERROOM_3, MONSTERROOM_4, CHAOSROOM};

    /// <summary>
    /// Set per room in the inspector. Start reads these, and RoomSpawnTrigger.EnterNewRoom also
    /// reads them on the parent to decide which minimap door markers to show.
    /// </summary>
    public DoorStatus TopDoor;
    public DoorStatus BottomDoor;
    public DoorStatus LeftDoor;
    public DoorStatus RightDoor;
	
	/// <summary>
	/// Each value's ordinal is the index into WallMeshHolder's meshes, materials, materialsInvis
	/// and floorMaterial arrays, so Level1 uses slot 0 and Level3Chaos uses slot 5. Those arrays
	/// need at least six entries, and inserting a value here shifts every later slot.
	/// </summary>
	public enum RoomType {Level1=0, Level1Chaos, Level2, Level2Chaos, Level3, Level3Chaos};
	/// <summary>
	/// Defaults to Level1, index 0; Start applies it to every door-less wall and to the floor.
	/// </summary>
	public RoomType ThisRoomType = RoomLogic.RoomType.Level1;

	/// <summary>
	/// Child names looked up with FindChild must match the room prefab's hierarchy exactly. A
	/// missing child makes FindChild return null, and the chained call after it throws.
	/// </summary>
	private static string CameraTriggers = "CameraTriggers";
	private static string CameraTriggerTop = "CameraTriggerTop";
	private static string CameraTriggerLeft = "CameraTriggerLeft";
	private static string CameraTriggerRight = "CameraTriggerRight";
	private static string CameraTriggerBottom = "CameraTriggerBottom";
	private static string NoDoor = "NoDoor";
	private static string WhiteDoor = "White_Door";
	private static string OrangeDoor = "Door_Orange";
	private static string GreenDoor = "Door_Green";
	private static string PurpleDoor = "Door_Purple";

	/// <summary>
	/// Swaps the mesh and material of each direct child of go (a side's NoDoor wall) for the ones
	/// at rt's index. Each child needs both a MeshFilter and a MeshRenderer, or the assignment
	/// throws.
	/// </summary>
	private void ChangeModel(GameObject go, RoomLogic.RoomType rt){
		// Iterating a Transform visits only its direct children, so deeper descendants keep their
		// original mesh and material.
		foreach(Transform child in go.transform){
			// Example: rt = Level2Chaos has ordinal 3, so each child gets meshes[3] and
			// materials[3].
			switch(rt){
				// Reached only if rt holds a number outside the six named values, such as one cast
				// from an int. The child's mesh is then left unchanged, and the bottom-side switch
				// below hits its own default too.
				default: DebugUtils.Assert("WallScript missing parent"); break;
				case RoomType.Level1:
					child.gameObject.GetComponent<MeshFilter>().mesh = WallMeshHolder.instance.meshes[0];
					child.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materials[0];
					break;
				case RoomType.Level1Chaos:
					child.gameObject.GetComponent<MeshFilter>().mesh = WallMeshHolder.instance.meshes[1];
					child.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materials[1];
					break;
				case RoomType.Level2:
					child.gameObject.GetComponent<MeshFilter>().mesh = WallMeshHolder.instance.meshes[2];
					child.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materials[2];
					break;
				case RoomType.Level2Chaos:
					child.gameObject.GetComponent<MeshFilter>().mesh = WallMeshHolder.instance.meshes[3];
					child.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materials[3];
					break;
				case RoomType.Level3:
					child.gameObject.GetComponent<MeshFilter>().mesh = WallMeshHolder.instance.meshes[4];
					child.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materials[4];
					break;
				case RoomType.Level3Chaos:
					child.gameObject.GetComponent<MeshFilter>().mesh = WallMeshHolder.instance.meshes[5];
					child.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materials[5];
					break;
			}
			// The child's parent is go and its grandparent is the side's trigger object, so this
			// is true only for pieces of the bottom side's NoDoor wall. Those pieces keep the new
			// mesh, but their material is replaced by the materialsInvis entry at the same index.
			// The check must come after the first switch, or that switch would overwrite it.
			if(child.transform.parent.transform.parent.name == CameraTriggerBottom){
				switch(rt){
					default: DebugUtils.Assert("WallScript missing parent"); break;
					case RoomType.Level1:
						// materialsInvis is indexed the same way as materials, so it also needs
						// six entries.
						child.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materialsInvis[0];
						break;
					case RoomType.Level1Chaos:
						child.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materialsInvis[1];
						break;
					case RoomType.Level2:
						child.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materialsInvis[2];
						break;
					case RoomType.Level2Chaos:
						child.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materialsInvis[3];
						break;
					case RoomType.Level3:
						child.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materialsInvis[4];
						break;
					case RoomType.Level3Chaos:
						child.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materialsInvis[5];
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the floor renderer's material to floorMaterial at rt's index; for example, Level1Chaos
	/// uses floorMaterial[1]. The mesh is left as it is, and an out-of-range rt only asserts.
	/// </summary>
	private void ChangeFloor(GameObject floor, RoomLogic.RoomType rt){
		switch(rt){
		default: DebugUtils.Assert("WallScript missing parent"); break;
		case RoomType.Level1:
			floor.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.floorMaterial[0];
			break;
		case RoomType.Level1Chaos:
			floor.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.floorMaterial[1];
			break;
		case RoomType.Level2:
			floor.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.floorMaterial[2];
			break;
		case RoomType.Level2Chaos:
			floor.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.floorMaterial[3];
			break;
		case RoomType.Level3:
			floor.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.floorMaterial[4];
			break;
		case RoomType.Level3Chaos:
			floor.gameObject.GetComponent<MeshRenderer>().material = WallMeshHolder.instance.floorMaterial[5];
			break;
		}
	}

    /// <summary>
    /// Styling runs first for door-less sides, then the floor, then one pass for each side that has
    /// a door. Each side goes through exactly one branch, because the same field is tested with ==
    /// in one and != in the other.
    /// </summary>
    void Start()
    {
        //initial setting of walls
        if (TopDoor == DoorStatus.NODOOR)
        {
			// The CameraTriggers/CameraTriggerTop/NoDoor path is looked up fresh here, and every
			// later step repeats such lookups instead of caching the transform.
			ChangeModel(transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).FindChild(NoDoor).gameObject,ThisRoomType);
        }
        if (BottomDoor == DoorStatus.NODOOR)
        {
			ChangeModel(transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).FindChild(NoDoor).gameObject,ThisRoomType);
        }
        if (LeftDoor == DoorStatus.NODOOR)
        {
			ChangeModel(transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).FindChild(NoDoor).gameObject,ThisRoomType);
        }
        if (RightDoor == DoorStatus.NODOOR)
        {
			ChangeModel(transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).FindChild(NoDoor).gameObject,ThisRoomType);
        }
		// The floor is styled whatever the doors are. This path uses literal names rather than the
		// static fields above.
		ChangeFloor(transform.FindChild ("EmptyRoom").FindChild ("Floor").gameObject, ThisRoomType);
        // Doorway on this side: the NoDoor wall is deactivated and the trigger object's
        // BoxCollider is enabled; sides without a door keep the prefab's collider state. Then one
        // door object is activated and a song name is set.
        if (TopDoor != DoorStatus.NODOOR)
        {
			transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).FindChild(NoDoor).gameObject.SetActive(false);
			// GetComponent needs a BoxCollider on the trigger object itself, not on one of its
			// children.
			transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).GetComponent<BoxCollider>().enabled = true;
            // Door colour follows the group: checkpoint is white, all four monster values are
            // orange, treasure is green and chaos is purple. Other door objects are not
            // deactivated here; only the chosen one is switched on by this code.
            switch (TopDoor)
            {
                case DoorStatus.CHECKPOINTROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).FindChild(WhiteDoor).gameObject.SetActive(true);
					// SetSongName passes a fixed string to the CameraTrigger on the same trigger
					// object. That component must exist there, or the call throws.
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).GetComponent<CameraTrigger>().SetSongName("CheckpointRoom2");
                    break;
                case DoorStatus.MONSTERROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).GetComponent<CameraTrigger>().SetSongName("MonsterRoom4");
                    break;
                // Monster songs run in reverse of the enum order: MONSTERROOM gets MonsterRoom4,
                // MONSTERROOM_2 gets MonsterRoom3, and so on down to MONSTERROOM_4 with
                // MonsterRoom1.
                case DoorStatus.MONSTERROOM_2:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).GetComponent<CameraTrigger>().SetSongName("MonsterRoom3");
                    break;
                case DoorStatus.MONSTERROOM_3:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).GetComponent<CameraTrigger>().SetSongName("MonsterRoom2");
                    break;
                case DoorStatus.MONSTERROOM_4:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).GetComponent<CameraTrigger>().SetSongName("MonsterRoom1");
                    break;
                case DoorStatus.TREASUREROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).FindChild(GreenDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).GetComponent<CameraTrigger>().SetSongName("PuzzleRoom1");
                    break;
                case DoorStatus.CHAOSROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).FindChild(PurpleDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerTop).GetComponent<CameraTrigger>().SetSongName("ChaosRoom");
                    break;
            }
        }
        // Same steps and mapping as the top side, on CameraTriggerBottom. Its NoDoor wall gets the
        // materialsInvis material from ChangeModel only when BottomDoor is NODOOR, and here it is
        // hidden instead.
        if (BottomDoor != DoorStatus.NODOOR)
        {
			transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).FindChild(NoDoor).gameObject.SetActive(false);
			transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).GetComponent<BoxCollider>().enabled = true;
            switch (BottomDoor)
            {
                case DoorStatus.CHECKPOINTROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).FindChild(WhiteDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).GetComponent<CameraTrigger>().SetSongName("CheckpointRoom2");
                    break;
                case DoorStatus.MONSTERROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).GetComponent<CameraTrigger>().SetSongName("MonsterRoom4");
                    break;
                case DoorStatus.MONSTERROOM_2:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).GetComponent<CameraTrigger>().SetSongName("MonsterRoom3");
                    break;
                case DoorStatus.MONSTERROOM_3:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).GetComponent<CameraTrigger>().SetSongName("MonsterRoom2");
                    break;
                case DoorStatus.MONSTERROOM_4:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).GetComponent<CameraTrigger>().SetSongName("MonsterRoom1");
                    break;
                case DoorStatus.TREASUREROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).FindChild(GreenDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).GetComponent<CameraTrigger>().SetSongName("PuzzleRoom1");
                    break;
                case DoorStatus.CHAOSROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).FindChild(PurpleDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerBottom).GetComponent<CameraTrigger>().SetSongName("ChaosRoom");
                    break;
            }
        }

        // Same steps and door and song mapping as the top side, on CameraTriggerLeft.
        if (LeftDoor != DoorStatus.NODOOR)
        {
			transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).FindChild(NoDoor).gameObject.SetActive(false);
			transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).GetComponent<BoxCollider>().enabled = true;
            switch (LeftDoor)
            {
                case DoorStatus.CHECKPOINTROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).FindChild(WhiteDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).GetComponent<CameraTrigger>().SetSongName("CheckpointRoom2");
                    break;
                case DoorStatus.MONSTERROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).GetComponent<CameraTrigger>().SetSongName("MonsterRoom4");
                    break;
                case DoorStatus.MONSTERROOM_2:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).GetComponent<CameraTrigger>().SetSongName("MonsterRoom3");
                    break;
                case DoorStatus.MONSTERROOM_3:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).GetComponent<CameraTrigger>().SetSongName("MonsterRoom2");
                    break;
                case DoorStatus.MONSTERROOM_4:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).GetComponent<CameraTrigger>().SetSongName("MonsterRoom1");
                    break;
                case DoorStatus.TREASUREROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).FindChild(GreenDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).GetComponent<CameraTrigger>().SetSongName("PuzzleRoom1");
                    break;
                case DoorStatus.CHAOSROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).FindChild(PurpleDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerLeft).GetComponent<CameraTrigger>().SetSongName("ChaosRoom");
                    break;
            }
        }

        // Same again for CameraTriggerRight. Any change to the mapping has to be repeated in all
        // four switches to keep the sides consistent.
        if (RightDoor != DoorStatus.NODOOR)
        {
			transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).FindChild(NoDoor).gameObject.SetActive(false);
			transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).GetComponent<BoxCollider>().enabled = true;
            switch (RightDoor)
            {
                case DoorStatus.CHECKPOINTROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).FindChild(WhiteDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).GetComponent<CameraTrigger>().SetSongName("CheckpointRoom2");
                    break;
                case DoorStatus.MONSTERROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).GetComponent<CameraTrigger>().SetSongName("MonsterRoom4");
                    break;
                case DoorStatus.MONSTERROOM_2:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).GetComponent<CameraTrigger>().SetSongName("MonsterRoom3");
                    break;
                case DoorStatus.MONSTERROOM_3:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).GetComponent<CameraTrigger>().SetSongName("MonsterRoom2");
                    break;
                case DoorStatus.MONSTERROOM_4:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).FindChild(OrangeDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).GetComponent<CameraTrigger>().SetSongName("MonsterRoom1");
                    break;
                case DoorStatus.TREASUREROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).FindChild(GreenDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).GetComponent<CameraTrigger>().SetSongName("PuzzleRoom1");
                    break;
                case DoorStatus.CHAOSROOM:
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).FindChild(PurpleDoor).gameObject.SetActive(true);
					transform.FindChild(CameraTriggers).FindChild(CameraTriggerRight).GetComponent<CameraTrigger>().SetSongName("ChaosRoom");
                    break;
            }
        }
    }

    /// <summary>
    /// Empty; all room setup happens once in Start.
    /// </summary>
    void Update()
    {

    }
}
