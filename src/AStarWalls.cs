/*
 * Keeps the shared grid of wall flags that A* reads, indexed [col][row]. Pressing H fills the grid
 * by placing a pooled checker object over each cell of the current room.
 */
using UnityEngine;
using System.Collections.Generic;

public class AStarWalls : MonoBehaviour {

	public List<List<bool>> AStarWall;
	
	int GridSizeX;
	int GridSizeY;
	
	public static AStarWalls instance;
	
	public void GenerateGrid(int ColSize, int RowSize)
	{
		if(ColSize < 0 || RowSize < 0){ DebugUtils.Assert(false,"-1 Col/Row"); }
		AStarWall = null;
		AStarWall = new List<List<bool>>();
		for (int i = 0; i < ColSize; ++i)
		{
			List<bool> row = new List<bool>();
			for (int j = 0; j < RowSize; ++j)
			{
				row.Add(false);
			}
			AStarWall.Add(row);
		}
		GridSizeX = ColSize;
		GridSizeY = RowSize;
	}
	
	public void CheckWalls()
	{
		Vector3 pos;
		pos = new Vector3();
		// Subtracting 22.5, half of the 45-cell width, starts the checkers half a grid back from
		// the room's position on x and on z.
		pos.x = Globals.CurrentRoom.gameObject.transform.position.x - 22.5f;
		pos.y = 1;
		pos.z = Globals.CurrentRoom.gameObject.transform.position.z - 22.5f;
		for (int i = 0; i < GridSizeX; ++i)
		{
			for (int j = 0; j < GridSizeY; ++j)
			{
				GameObject go = ObjectPool.instance.GetObjectForType("AStarWallChecker", true);
				// i steps the checker along x and j along z, while col takes j and row takes i, so
				// the col index follows z.
				go.GetComponent<AStarOneWall>().col = j;
				go.GetComponent<AStarOneWall>().row = i;
				go.transform.position = pos + new Vector3(i, 0, j);
			}
		}
	}
	
	void Awake()
	{
		// Set in Awake so that the instance exists before any Start or Update reads it.
		instance = this;
	}
	
	void Start () {
		GenerateGrid(45, 45);
	}
	
	
	void Update () {
		if (Input.GetKeyDown("h"))
		{
			CheckWalls();
		}
	}
}
