using UnityEngine;

/// <summary>
/// On the death and win screens: FadeIn tweens the child Panel in, KillTweens stops that tween.
/// </summary>
public class ScreenTween : MonoBehaviour
{
	public float FadeTime = 1.0f;

	void FadeIn()
	{
		float from = transform.FindChild("Panel").GetComponent<UIPanel>().alpha;
		iTween.ValueTo(gameObject, iTween.Hash("from", from, "to", 1.0f, "time", FadeTime,
			"onupdate", "SetPanelAlpha", "onupdatetarget", gameObject));
	}

	void KillTweens()
	{
		iTween.Stop(gameObject, "value");
	}

	void SetPanelAlpha(float alpha)
	{
		transform.FindChild("Panel").GetComponent<UIPanel>().alpha = alpha;
	}
}
