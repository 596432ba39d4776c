/*
 * Serves as the A* open list, an unsorted fixed-size store of nodes. Push copies a node onto the
 * end, Pop scans for the lowest total cost and fills its slot with the last node, and Find and
 * Remove match nodes by position.
 */
using UnityEngine;

public class QuickArray {

	private AStarNode[] array;
	public int Count;
	
	public QuickArray(int size)
	{
		Count = 0;
		array = null;
		array = new AStarNode[size];
	}
	
	public void Push(AStarNode node)
	{
		array[Count] = new AStarNode(-1,-1);
		array[Count].Copy(node);
		++Count;
	}
	
	public AStarNode Pop()
	{
		AStarNode lowest = new AStarNode(-1, -1);
		lowest.m_cost = 99999;
		int lowestIndex = Count;
		
		for (int i = 0; i < Count; ++i)
		{
			if (lowest.m_cost > array[i].m_cost)
			{
				lowest.Copy(array[i]);
				lowestIndex = i;
			}
		}
		
		--Count;
		// If nothing is lower, lowestIndex stays at the old Count and this copies the last slot onto
		// itself.
		array[lowestIndex].Copy(array[Count]);
		
		return lowest;
	}
	
	public AStarNode Find(AStarNode node)
	{
		for (int i = 0; i < Count; ++i)
		{
			if (array[i].ComparePosition(node))
			{
				return array[i];
			}
		}
		// A node at (-1,-1) signals that no match was found.
		return new AStarNode(-1, -1);
	}
	
	public void Remove(AStarNode node)
	{
		for (int i = 0; i < Count; ++i)
		{
			if (node.ComparePosition(array[i]))
			{
				--Count;
				array[i].Copy(array[Count]);
			}
		}
	}
}
