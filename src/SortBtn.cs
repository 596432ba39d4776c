/*
 * Asks the shared InventorySystem to sort the inventory when the button is released.
 */
using UnityEngine;

public class SortBtn : MonoBehaviour {
		
	private void Start ()
	{	
	}
	
	private void Update ()
	{
	}
	
	private void BtnOnRelease()
	{
		InventorySystem.instance.SortInventory();
	}
}
