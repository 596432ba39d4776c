/*
 * On click, asks ConfirmScreen for confirmation and names QuitTheGame on this object as the
 * action, which quits the application.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour 
{
	private void Start () 
	{
	}
	
	private void Update () 
	{
	}
	
	private void BtnOnClick()
	{
		ConfirmScreen.instance.RequestConfirmation(gameObject, "QuitTheGame", string.Empty);
	}
	
	private void QuitTheGame()
	{
		Application.Quit();
	}
}
