using UnityEngine;

public class Cursor3D : MonoBehaviour 
{
	RaycastHit rcHit;
	Plane groundPlane = new Plane();
	// Use this for initialization
	void Start () 
	{
		// Three points on y = 0 define the horizontal ground plane.
		groundPlane.Set3Points( new Vector3(1,0,0), new Vector3(0,0,1), new Vector3(0,0,0));
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Create a ray from the Mouse click position
		
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		float enter;
		// The result is ignored, so enter may be 0 when the ray misses.
		groundPlane.Raycast( ray, out enter );
		
		// Note that you can't move the cursor if you're dead
		if(!Globals.PlayerHasDied)
			gameObject.transform.position = ray.GetPoint(enter) + new Vector3(0,1,0);
	}
}
