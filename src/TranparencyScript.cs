using UnityEngine;

public class TranparencyScript : MonoBehaviour {

	// Use this for initialization
	void Start () {    	
        // A near-instant tween sets the material alpha to 0.4.
        iTween.ColorTo(this.gameObject, iTween.Hash("a", 0.4, "time", 0.01));	
	}
	
	// Update is called once per frame
	void Update () {
    	
	}
}
