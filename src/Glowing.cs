/*
 * Moves each sprite's colour from its base colour toward a fixed grey by adding Alpha times the
 * offset between them. Alpha, its direction and its rate are static, so every instance shares one
 * pulse. Only UpdateGlow advances that pulse, bouncing it between 0 and 1.
 */
using UnityEngine;

public class Glowing : MonoBehaviour 
{
	private static Color WhiteColor = new Color(0.3f, 0.3f, 0.3f, 0.3f);
	private static float Alpha = 0.0f;
	private static float GlowRate = 1.0f;
	private static bool GlowIncreasing = true;
	
	private UISprite MySprite = null;
	private Color DefaultColor;
	private Color OffsetColor;
	
	void Start () 
	{
		MySprite = GetComponent<UISprite>();
		DebugUtils.Assert(MySprite != null, "Cannot find UISprite");
		DefaultColor = MySprite.color;
	}
	
	void Update () 
	{
		MySprite.color = DefaultColor + Alpha * OffsetColor;
	}
	
	public static void UpdateGlow()
	{
		float rate = GlowIncreasing ? GlowRate : -GlowRate;
		Alpha += rate * Time.deltaTime;
		if (Alpha >= 1.0f) {
			GlowIncreasing = false;
			Alpha = 1.0f;
		}
		if (Alpha <= 0.0f) {
			Alpha = 0.0f;
			GlowIncreasing = true;
		}	
	}
	
	public void StartGlowWithColor(Color c) {
		Alpha = 0.0f;
		GlowIncreasing = true;
		DefaultColor = c;
		OffsetColor = WhiteColor - c;
	}
}
