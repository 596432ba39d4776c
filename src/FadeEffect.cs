using UnityEngine;

/// <summary>
/// Fades the UIPanel on this object in (alpha to 1) or out (alpha to 0) over FadeTime seconds of
/// real time, so panels still fade while the game is paused. Asking again for the current style
/// changes nothing.
/// </summary>
public class FadeEffect : MonoBehaviour
{
	public enum FadeStyle
	{
		FadeIn,
		FadeOut
	}

	public float FadeTime = 0.5f;

	protected UIPanel Panel;
	private float TargetAlpha;
	private float LastRealTime;

	void Awake()
	{
		Panel = GetComponent<UIPanel>();
		TargetAlpha = Panel.alpha;
		LastRealTime = Time.realtimeSinceStartup;
	}

	public void ChangeFadeStyle(FadeStyle style)
	{
		TargetAlpha = (style == FadeStyle.FadeIn) ? 1.0f : 0.0f;
	}

	void Update()
	{
		float step = (Time.realtimeSinceStartup - LastRealTime) / FadeTime;
		LastRealTime = Time.realtimeSinceStartup;

		if (Panel.alpha < TargetAlpha)
			Panel.alpha = Mathf.Min(Panel.alpha + step, TargetAlpha);
		else if (Panel.alpha > TargetAlpha)
			Panel.alpha = Mathf.Max(Panel.alpha - step, TargetAlpha);
	}
}
