/*
 * On click, fades the screen in and disables the listed colliders so they stop taking clicks. It
 * then checks every 0.2 s until the fade finishes, clears and saves the save data, and loads
 * TutorialLevel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StartGameBtn : MonoBehaviour {
		
	public List<BoxCollider> ListToDisable = new List<BoxCollider>();
	
	private void Start ()
	{	
	}
	
	private void Update ()
	{
	}
	
	private void BtnOnClick()
	{
		FadeScreen.instance.ChangeFadeStyle( FadeEffect.FadeStyle.FadeIn);
		
		StartCoroutine( DelayedChangeLevel() );
		
		foreach( BoxCollider box in ListToDisable)
		{
			box.enabled = false;
		}
	}
	
	private IEnumerator DelayedChangeLevel()
	{
		while( !FadeScreen.instance.IsFadedIn() )
		{
			yield return new WaitForSeconds(0.2f);
		}
		
		//clear all saved data
		SaveLoadGame.GetInstance().ClearData();
		SaveLoadGame.GetInstance().SaveFile();
		
		Application.LoadLevel( "TutorialLevel" );
	}
}
