using UnityEngine;

/// <summary>
/// Very simple yet very useful script that lets you make any object clickable.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button")]
public class UIButton : UIButtonColor
{
	public Color disabledColor = Color.grey;
	
	protected override void OnEnable ()
	{
		// A disabled button jumps straight to disabledColor instead of tweening.
		if (isEnabled)
		{
			base.OnEnable();
		}
		else
		{
			UpdateColor(false, true);
		}
	}

	public override void OnHover (bool isOver)
	{
		if (isEnabled) base.OnHover(isOver);
	}

	public override void OnPress (bool isPressed)
	{
		if (isEnabled) base.OnPress(isPressed);
	}

	/// <summary>
	/// Whether the button is currently enabled.
	/// </summary>

	public bool isEnabled
	{
		get
		{
			// Enabled state is the collider's flag; with no collider the button counts as disabled
			// and the setter does nothing.
			Collider col = collider;
			return col && col.enabled;
		}
		set
		{
			Collider col = collider;
			if (!col) return;

			if (col.enabled != value)
			{
				col.enabled = value;
				UpdateColor(value, false);
			}
		}
	}

	public void UpdateColor (bool shouldBeEnabled, bool immediate)
	{
		if (tweenTarget)
		{
			// Init runs at most once, before the first colour change.
			if (!mStarted)
			{
				mStarted = true;
				Init();
			}

			Color c = shouldBeEnabled ? defaultColor : disabledColor;
			TweenColor tc = TweenColor.Begin(tweenTarget, 0.15f, c);
			// Immediate mode sets the final colour and stops the tween.
			if (immediate)
			{
				tc.color = c;
				tc.enabled = false;
			}
		}
	}
}
