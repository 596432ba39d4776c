using UnityEngine;

/// <summary>
/// Extremely simple script -- calls the "Press" function on a target when the specified button gets pressed.
/// </summary>

[AddComponentMenu("Game/UI/Button Key Binding")]
public class UIButtonKeyBinding : MonoBehaviour
{
	public KeyCode keyCode;

	void Update ()
	{
		// Bound keys are ignored while a text input has focus.
		if (!UICamera.inputHasFocus)
		{
			if (keyCode == KeyCode.None) return;

			if (Input.GetKeyDown(keyCode))
			{
				SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			}

			if (Input.GetKeyUp(keyCode))
			{
				SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
