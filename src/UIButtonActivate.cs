using UnityEngine;

/// <summary>
/// An extremely simple script: it just sets the target game object to be active.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick ()
	{
		// A null target is ignored; state decides whether the click shows or hides it.
		if (target != null) NGUITools.SetActive(target, state);
	}
}
