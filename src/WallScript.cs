/*
 * On Start, picks the wall's mesh and material from WallMeshHolder by the room type of the nearest
 * RoomLogic above the EmptyRoom ancestor. Walls that have any ancestor whose name contains "Trans"
 * then swap to the see-through material. The arrays are indexed 0 to 5 in the order Level1,
 * Level1Chaos, Level2, Level2Chaos, Level3, Level3Chaos, so each needs six entries.
 */
using UnityEngine;

public class WallScript : MonoBehaviour {
    private bool semiTrans = false;
	// Use this for initialization
	void Start () {
        GameObject pa = gameObject.transform.parent.gameObject;
        // Walks up the parents until it reaches an object named EmptyRoom. Every ancestor below it
        // is checked for "Trans", and such an ancestor must exist.
        while (pa.name != "EmptyRoom")
        {
            if (pa.name.Contains("Trans"))
            {
                semiTrans = true;
            }
            pa = pa.transform.parent.gameObject;
        }

        // Without both components the wall keeps its current look.
        if (GetComponent<MeshFilter>() == null)
        {
            Debug.Log("Missing MeshFilter");
            return;
        }
        if (GetComponent<MeshRenderer>() == null)
        {
            Debug.Log("Missing MeshRenderer");
            return;
        }
        // GetComponentInParent checks EmptyRoom itself first, then its ancestors.
        switch (pa.GetComponentInParent<RoomLogic>().ThisRoomType)
        {
            case RoomLogic.RoomType.Level1: 
                GetComponent<MeshFilter>().mesh = WallMeshHolder.instance.meshes[0];
                GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materials[0];
                break;
            case RoomLogic.RoomType.Level1Chaos: 
                GetComponent<MeshFilter>().mesh = WallMeshHolder.instance.meshes[1];
                GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materials[1];
                break;
            case RoomLogic.RoomType.Level2: 
                GetComponent<MeshFilter>().mesh = WallMeshHolder.instance.meshes[2];
                GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materials[2];
                break;
            case RoomLogic.RoomType.Level2Chaos: 
                GetComponent<MeshFilter>().mesh = WallMeshHolder.instance.meshes[3];
                GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materials[3];
                break;
            case RoomLogic.RoomType.Level3: 
                GetComponent<MeshFilter>().mesh = WallMeshHolder.instance.meshes[4];
                GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materials[4];
                break;
            case RoomLogic.RoomType.Level3Chaos: 
                GetComponent<MeshFilter>().mesh = WallMeshHolder.instance.meshes[5];
                GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materials[5];
                break;
            // Other room types keep their existing mesh and material.
            default: DebugUtils.Assert("WallScript missing parent");                
                break;
        }
        // Only the material is replaced. The mesh chosen above stays.
        if (semiTrans)
        {
            switch (pa.GetComponentInParent<RoomLogic>().ThisRoomType) {
                case RoomLogic.RoomType.Level1:
                    GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materialsInvis[0];
                    break;
                case RoomLogic.RoomType.Level1Chaos:
                    GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materialsInvis[1];
                    break;
                case RoomLogic.RoomType.Level2:
                    GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materialsInvis[2];
                    break;
                case RoomLogic.RoomType.Level2Chaos:
                    GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materialsInvis[3];
                    break;
                case RoomLogic.RoomType.Level3:
                    GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materialsInvis[4];
                    break;
                case RoomLogic.RoomType.Level3Chaos:
                    GetComponent<MeshRenderer>().material = WallMeshHolder.instance.materialsInvis[5];
                    break;
                default:
                    break;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
}
