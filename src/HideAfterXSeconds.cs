/*
 * Shows the mesh for VisibleForSeconds after MoveHere places it, then hides it again. Update turns
 * the renderer off every frame and back on while time remains.
 */
using UnityEngine;

public class HideAfterXSeconds : MonoBehaviour {
    private float seconds = 0;
    public float VisibleForSeconds = 1.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        if (seconds > 0)
        {
            seconds -= Time.deltaTime;
            gameObject.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    void MoveHere(Vector3 pos)
    {
        gameObject.transform.position = pos;
        // A call during a visible period restarts the full duration at the new position.
        seconds = VisibleForSeconds;
        gameObject.GetComponent<MeshRenderer>().enabled = true;
    }
}
