/*
 * Holds the wall meshes and materials for each room type. WallScript reads them by index. instance
 * is set in Awake so it exists before WallScript's Start runs.
 */
using UnityEngine;

public class WallMeshHolder : MonoBehaviour {
    public Mesh[] meshes;
    public Material[] materials;
    public Material[] materialsInvis;
    public Material[] floorMaterial;

    public static WallMeshHolder instance;

    void Awake() {
        instance = this;
    }
	
	// Update is called once per frame
	void Update () {
    	
	}
}
