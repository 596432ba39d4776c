/*
 * Sets up a help marker. On Start it lifts this object to y = 2, turns its box collider into a
 * trigger and places a clone of the scene's HelpTextModel at y = 0.5 under it. While an object
 * named "Player" stays inside, Message is written to MessageSystem on every physics step.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class HelpTextTrigger : MonoBehaviour
{
	public string Message = string.Empty;

    void Start()
    {
		//Should be set in the editor!
		transform.localPosition = new Vector3(transform.localPosition.x, 2, transform.localPosition.z);
		var boxCollider = transform.GetComponent<BoxCollider>();
		boxCollider.isTrigger = true;

		var modelText = GameObject.Find("HelpTextModel");
		DebugUtils.Assert(modelText != null, "model cannot be found");

		// The clone is activated below, so the scene's model itself can stay inactive.
		GameObject go = Instantiate(modelText, transform.position, Quaternion.identity) as GameObject;
		go.transform.position = new Vector3(go.transform.position.x, 0.5f, go.transform.position.z);
		go.SetActive(true);
    }

    void Update()
    {
      
    }

	void OnTriggerStay(Collider other)
	{
		// Matches by object name, so only an object named exactly "Player" shows the message.
		if (other.gameObject.name == "Player")
		{
			MessageSystem.instance.Write(Message, false);
		}
	}

}
