/*
 * Fades a list of UI sprites in one after another, in a loop. When the current sprite's alpha
 * passes 1, the previous sprite fades out. At 2 plus Threshold, the pair snaps to 1 and 0 and the
 * next sprite takes over.
 */
using System.Collections.Generic;
using UnityEngine;

public class SeqFading : MonoBehaviour 
{
	public List<UISprite> ListOfUISprite = new List<UISprite>();
	public float AlphaRate		= 1.0f;
	private int CurrIndex		= 0;
	private int PrevIndex		= 0;
	// X from -1 quickfade
	// -X from 0 to 2X
	public float Threshold = 0.5f;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	void Update () 
	{
		float rate = AlphaRate * Time.deltaTime;
		ListOfUISprite[CurrIndex].alpha += rate;
		if (ListOfUISprite[CurrIndex].alpha >= 1.0f)
		{
			// With 3 sprites and CurrIndex 0, (0+3-1)%3 gives 2, so the previous sprite wraps to
			// the last one.
			PrevIndex = (CurrIndex + ListOfUISprite.Count - 1) % ListOfUISprite.Count;
			ListOfUISprite[PrevIndex].alpha -= rate;
		}
		if (ListOfUISprite[CurrIndex].alpha >= 2.0f + Threshold)
		{
			ListOfUISprite[CurrIndex].alpha = 1.0f;
			ListOfUISprite[PrevIndex].alpha = 0.0f;

			CurrIndex++;
			CurrIndex %= ListOfUISprite.Count;
		}
	}
}
