using UnityEngine;
using System.Collections.Generic;

// this class is to control when triggering collider during tutorial level
// to show story texts

[RequireComponent(typeof(BoxCollider))]
public class StoryTextTrigger : MonoBehaviour {

    private bool ShownAlready;

    public List<string> MessageFlow = new List<string>();

	// Use this for initialization
	void Start () 
    {
        // Forces local height 2 so the zone sits at a fixed level regardless of placement.
        transform.localPosition = new Vector3(transform.localPosition.x, 2, transform.localPosition.z);
	    BoxCollider MyCollider = transform.GetComponent<BoxCollider>();
        MyCollider.isTrigger = true;

    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Fires on the first physics frame the object named "Player" is inside, then never again for
    /// this trigger.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if( other.gameObject.name == "Player" && !ShownAlready )
        {
            ShownAlready = true;
            MessageSystem.instance.Write(MessageFlow, true);
        }
    }

    void ShowStory()
    {
        if( !ShownAlready)
        {
            ShownAlready = true;
            MessageSystem.instance.Write(MessageFlow, true);
        }
    }
}
