/// <summary>
/// The full-screen fader: FadeIn covers the screen, and callers load the next level once it is
/// fully covered.
/// </summary>
public class FadeScreen : FadeEffect
{
	public static FadeScreen instance = null;

	void Start()
	{
		instance = this;
	}

	public bool IsFadedIn()
	{
		return Panel.alpha >= 1.0f;
	}
}
