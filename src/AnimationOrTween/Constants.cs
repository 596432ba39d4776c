namespace AnimationOrTween
{
	/// <summary>
	/// Animation or tween direction. If you add more directions, make sure to update the Extensions class, TweenDirection property.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values match a play direction sign: -1 reverse, 1 forward, 0 flips the current
		/// direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Animation or tween trigger condition.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Values are implicit from 0; new entries go at the end so serialized inspector settings
		/// keep their meaning.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// Helper enum used by animations
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Same sign convention as Direction: the value says which finishing direction disables the
		/// object.
		/// </summary>
		DisableAfterReverse = -1, // Disable if the animation finishes playing in reverse
		DoNotDisable = 0, // Do not disable no matter what
		DisableAfterForward = 1, // Disable if the animation finishes playing forward
	}

	/// <summary>
	/// Helper enum used by animations to start the animation in currently inactive panels and then continue playing normally
	/// Such setups will require for your animation to contain a ActiveAnimation ExecuteMethod in it to manage the enabling
	/// -- Check any of the UI panel tween transitions where EnableCondition.EnableThenPlay is used as an example.
	/// -- To make a custom make-up of your own -- please take a look at the implementation of ActiveAnimation for details.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Only two conditions; serialized as integers, so the values must not change.
		/// </summary>
		DoNothing = 0, // If this functionality is desired, please use events instead
		EnableThenPlay = 1,
	}
}
