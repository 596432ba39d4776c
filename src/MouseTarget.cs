/*
 * Tracks the object under the mouse pointer by writing its name to the "MouseTarget" GUIText label
 * and storing it in Globals.MouseTarget, then resetting both on exit.
 */
using UnityEngine;

public class MouseTarget : MonoBehaviour{

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseOver()
    {
        // Unity calls this every frame while hovering, so both are rewritten each frame.
        Globals.GUIObject.transform.FindChild("MouseTarget").GetComponent<GUIText>().text = "Mouse Target: " + gameObject.name;
		Globals.MouseTarget = gameObject;
    }

    void OnMouseExit()
    {
        Globals.GUIObject.transform.FindChild("MouseTarget").GetComponent<GUIText>().text = "Mouse Target: -";
		Globals.MouseTarget = null;
    }

    void OnMouseDown()
    {
    }
}
