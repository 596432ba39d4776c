using UnityEngine;

/// <summary>
/// Sweeps the alpha past the 0..1 range by Threshold on both ends, so the sprite holds fully clear
/// or fully solid for a while before turning.
/// </summary>
public class FlashingFade : MonoBehaviour
{
	public float FadeSpd		= 1.0f;
	
	// X from -1 quickfade
	// -X from 0 to 2X
	public float Threshold		= 0.5f;
	
	private UISprite MySprite	= null;
	
	private float alpha;
	
	
	private bool FadeIn			= true;
	
	void Start () 
	{
		MySprite = GetComponent<UISprite>();
		DebugUtils.Assert(MySprite != null, "Cannot find UISprite");
		alpha = MySprite.color.a;
	}
	
	void Update () 
	{
		float rate = FadeIn ? FadeSpd : -FadeSpd;
		Color color = MySprite.color;
		
		// Update the alpha first
		alpha += rate * Time.deltaTime;
		color.a = alpha;
		MySprite.color = color;
		
		// Check if need to update it
		if (alpha <= 0 - Threshold) {
			FadeIn = true;
		}
		if (alpha >= 1 + Threshold) {
			FadeIn = false;
		}
	}
}
