/*
 * Forwards DropLoot to an IGotMicroBattery on the same object; without one, the call does nothing.
 */
using UnityEngine;

public class IGotLoot : MonoBehaviour
{
	IGotMicroBattery Component_IGotMicroBattery = null;

	private void Start () 
	{
		Component_IGotMicroBattery= transform.GetComponent<IGotMicroBattery>();
	}

	private void Update () 
	{
	
	}

	public void DropLoot()
	{
		if(Component_IGotMicroBattery != null)
		{
			Component_IGotMicroBattery.DropLoot();
		}
	}

	

}
