/*
 * Finds a path across a 45 by 45 grid of cells with A* search when G is pressed, from StartPoint
 * to EndPoint. Each search rebuilds the node grid and keeps the open list in a QuickArray that
 * pops the lowest total cost. It skips cells flagged in the shared AStarWalls grid, marks each
 * expanded cell closed in the node grid, and then walks parent links back from the end cell. The
 * list it returns runs from the end cell toward the start and leaves the start cell out.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;

public class AStar : MonoBehaviour {

	public List<List<AStarNode>> AStarGrid;
	
	public AStarNode StartPoint = new AStarNode(0,0);
	public AStarNode EndPoint = new AStarNode(0,5);
	

	QuickArray quickArray;
	
	int GridSizeX;
	int GridSizeY;
	
	float sqrt2 = 1.41f;
	
	/// <summary>
	/// These are parallel tables of the eight neighbour steps: entry i moves the row by
	/// nHorizontal[i] and the column by nVertical[i] at cost CostCalc[i], which is 1 for a straight
	/// step and sqrt2 for a diagonal one; entry 2, for example, is (-1,-1) at 1.41.
	/// </summary>
	List<int> nHorizontal = new List<int>();
	List<int> nVertical = new List<int>();
	List<float> CostCalc = new List<float>();
	/// <summary>
	/// Set to false after the first fill so that a second call cannot append another eight entries
	/// to each table.
	/// </summary>
	public bool doOnce = true;
	
	// Use this for initialization
	void Awake() {
		FillNeighbourTables();
	}
	
	void Start () {
		GenerateGrid(45, 45);
	}
	

	void FillNeighbourTables()
	{
		if(!doOnce) {return;}
		doOnce = false;
		nHorizontal.Add(0);
		nHorizontal.Add(0);
		nHorizontal.Add(-1);
		nHorizontal.Add(-1);
		nHorizontal.Add(-1);
		nHorizontal.Add(1);
		nHorizontal.Add(1);
		nHorizontal.Add(1);
		
		nVertical.Add(-1);
		nVertical.Add(1);
		nVertical.Add(-1);
		nVertical.Add(0);
		nVertical.Add(1);
		nVertical.Add(-1);
		nVertical.Add(0);
		nVertical.Add(1);
		
		CostCalc.Add(1);
		CostCalc.Add(1);
		CostCalc.Add(sqrt2);
		CostCalc.Add(1);
		CostCalc.Add(sqrt2);
		CostCalc.Add(sqrt2);
		CostCalc.Add(1);
		CostCalc.Add(sqrt2);
	}
	
	void Update () {
		if (Input.GetKeyDown("g"))
		{
			CalculateAStar(StartPoint, EndPoint);
		}
	}
	
	void GenerateGrid(int ColSize, int RowSize)
	{
		if(ColSize < 0 || RowSize < 0){ DebugUtils.Assert(false,"-1 Col/Row"); }
		AStarGrid = null;
		AStarGrid = new List<List<AStarNode>>();
		for (int i = 0; i < ColSize; ++i)
		{
			List<AStarNode> row = new List<AStarNode>();
			for (int j = 0; j < RowSize; ++j)
			{
				row.Add(new AStarNode(i, j));
			}
			AStarGrid.Add(row);
		}
		GridSizeX = ColSize;
		GridSizeY = RowSize;
	}
	
	List<AStarNode> CalculateAStar(AStarNode StartPoint, AStarNode EndPoint)
	{
		Stopwatch stopwatch = new Stopwatch();
		stopwatch.Start();
		
		// 2025 is 45 times 45, one slot for each grid cell.
		quickArray = new QuickArray(2025);
		
		quickArray.Push(StartPoint);
		
		// A fresh grid clears the closed flags and parents left by the previous search.
		GenerateGrid(45, 45);
		
		AStarNode CurrentNode = new AStarNode(-1, -1);
		CurrentNode.Copy(quickArray.Pop());
		
		while (!CurrentNode.ComparePosition(EndPoint))
		{
			CurrentNode.OnClosed = true;
			// The closed copy goes back into the grid so that later neighbour copies see OnClosed
			// and the final walk can read this cell's parent.
			AStarGrid[CurrentNode.m_col][CurrentNode.m_row].Copy(CurrentNode);
			for (int i = 0; i < nHorizontal.Count; ++i)
			{
				int col = CurrentNode.m_col + nVertical[i];
				int row = CurrentNode.m_row + nHorizontal[i];
				
				if (col >= GridSizeX || col < 0 ) { continue; }
				if (row >= GridSizeY || row < 0 ) { continue; }
				
				if(AStarWalls.instance.AStarWall[col][row]) {continue;}
				
				AStarNode ConsiderNode = new AStarNode(-1, -1);
				ConsiderNode.Copy(AStarGrid[col][row]);
				
				// For example, a current cost of 2 plus a diagonal step gives 3.41.
				float costToMe = CurrentNode.m_costToMe + CostCalc[i];
				
				AStarNode OpenNode = new AStarNode(-1,-1);
				// Find hands back a (-1,-1) node when the cell is not open, so an m_col of -1
				// below means the cell is not in the open list.
				OpenNode.Copy(quickArray.Find(new AStarNode(col, row)));
				
				// An open node reached again by a cheaper route leaves the open list, so it is pushed
				// again below with the cheaper cost and this node as its parent.
				if (OpenNode.m_col != -1 && costToMe < OpenNode.m_costToMe)
				{
					quickArray.Remove(OpenNode);
					OpenNode.m_col = -1;
				}
				
				if (OpenNode.OnClosed && OpenNode.m_cost < costToMe)
				{
					print("shouldn't happen");
				}
				
				// A node is pushed only if it is not in the open list and not closed, so each cell
				// is in the open list at most once.
				if (OpenNode.m_col == -1 && !ConsiderNode.OnClosed)
				{
					ConsiderNode.m_costToMe = costToMe;
					ConsiderNode.m_cost = costToMe + ConsiderNode.h(EndPoint);
					ConsiderNode.parentRow = CurrentNode.m_row;
					ConsiderNode.parentCol = CurrentNode.m_col;
					
					quickArray.Push(ConsiderNode);
				}
				else
				{
					OpenNode.Print();
				}
			}
			CurrentNode.Copy(quickArray.Pop());
		}
		int parentCol = CurrentNode.parentCol;
		List<AStarNode> list = new List<AStarNode>();
		while (parentCol != -1)
		{
			list.Add(CurrentNode);
			CurrentNode = AStarGrid[CurrentNode.parentCol][CurrentNode.parentRow];
			parentCol = CurrentNode.parentCol;
		}
		stopwatch.Stop();
		System.TimeSpan ts = stopwatch.Elapsed;
		print("AStarCalculation: " + ts.TotalMilliseconds.ToString() + " Miliseconds");
		
		return list;
	}
	
}
