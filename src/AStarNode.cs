/*
 * Holds one cell for the A* search: its column and row, its cost so far, its total cost, a closed
 * flag and its parent's coordinates, where -1 means none. Nodes are passed between the grid, the
 * open list and the current node by Copy, so each holds its own values.
 */
using UnityEngine;

public class AStarNode 
{

	public int m_col = -1;
	public int m_row = -1;
	public float m_cost;
	public float m_costToMe;
	public bool OnClosed;
	public int parentRow = -1;
	public int parentCol = -1;
	float sqrt2 = 1.41f;
	
	public AStarNode(int col, int row)
	{
		m_col = col;
		m_row = row;
	}
	
	public void Copy(AStarNode node)
	{
		m_col = node.m_col;
		m_row = node.m_row;
		m_cost = node.m_cost;
		m_costToMe = node.m_costToMe;
		OnClosed = node.OnClosed;
		parentRow = node.parentRow;
		parentCol = node.parentCol;
	}
	
	/// <summary>
	/// Compares column and row only, ignoring costs and flags.
	/// </summary>
	public bool ComparePosition(AStarNode node)
	{
		return (m_col == node.m_col && m_row == node.m_row);
	}
	
	/// <summary>
	/// The diagonal-distance estimate is min*sqrt2+(max-min). For example, for dx=3 and dy=1 it
	/// gives 1*1.41+2=3.41.
	/// </summary>
	public float h(AStarNode node)
	{
		int x = m_col - node.m_col;
		int y = m_row - node.m_row;
		if (x < 0) { x *= -1;}
		if (y < 0) { y *= -1;}
		int min = (x > y) ? y : x;
		int max = (x < y) ? y : x;
		return min * sqrt2 + (max - min);
	}
	
	public void Print()
	{
	}
}
