/*
 * When any collider other than the Floor enters its trigger, it marks its cell as a wall in the
 * shared grid and shows the blocked material.
 */
using UnityEngine;

public class AStarOneWall : MonoBehaviour {

	public int col;
	public int row;
	public Material open;
	public Material blocked;
	
	void Start () {
		
		
	}
	
	
	void Update () {
		
	}
	
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.name != "Floor") {
			AStarWalls.instance.AStarWall[col][row] = true;
			GetComponent<MeshRenderer>().material = blocked;
		}
	}
}
