using UnityEngine;
using System.Collections.Generic;

public class ToggleColliders : MonoBehaviour 
{
	public List<BoxCollider> ListToDisable = new List<BoxCollider>();
	public List<BoxCollider> ListToEnable = new List<BoxCollider>();
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Disables first, then enables, so a collider in both lists ends up enabled.
	/// </summary>
	public void ToggleCollider()
	{
		foreach(var item in ListToDisable)
			item.enabled = false;
		foreach(var item in ListToEnable)
			item.enabled = true;
	}
}
