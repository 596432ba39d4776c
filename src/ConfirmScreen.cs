using UnityEngine;

/// <summary>
/// Asks the player to confirm: the panel fades in with the message, its yes button (Confirm) sends
/// the requested method to the target by name, its no button (Cancel) only hides the panel.
/// </summary>
public class ConfirmScreen : MonoBehaviour
{
	public static ConfirmScreen instance = null;

	public UILabel MessageLabel;

	private GameObject Target;
	private string MethodName;

	void Awake()
	{
		instance = this;
	}

	public void RequestConfirmation(GameObject target, string methodName, string message)
	{
		Target = target;
		MethodName = methodName;
		MessageLabel.text = message;
		GetComponent<FadeEffect>().ChangeFadeStyle(FadeEffect.FadeStyle.FadeIn);
	}

	void Confirm()
	{
		GetComponent<FadeEffect>().ChangeFadeStyle(FadeEffect.FadeStyle.FadeOut);
		if (Target)
			Target.SendMessage(MethodName);
		Target = null;
	}

	void Cancel()
	{
		GetComponent<FadeEffect>().ChangeFadeStyle(FadeEffect.FadeStyle.FadeOut);
		Target = null;
	}
}
