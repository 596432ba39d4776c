using UnityEngine;

// this class is to control when triggering collider during tutorial level
// to show story texts

public class TextTrigger : MonoBehaviour {

    // show one message at a time
    public string Message = string.Empty;

	// Use this for initialization
	void Start () 
    {
        // Forces local height 2; a BoxCollider is assumed here since nothing requires one.
        transform.localPosition = new Vector3(transform.localPosition.x, 2, transform.localPosition.z);
	    BoxCollider MyCollider = transform.GetComponent<BoxCollider>();
        MyCollider.isTrigger = true;

    }
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    /// <summary>
    /// Writes every physics frame the player stays; MessageSystem skips the pop when the text is
    /// unchanged and resets the 30 s timer.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if( other.gameObject.name == "Player")
        {
            MessageSystem.instance.Write(Message, false);
        }
    }
	
}
