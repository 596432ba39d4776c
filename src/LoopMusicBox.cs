/*
 * Holds looped sound boxes behind a static instance that is set in Start; Stop halts every box in
 * LoopList.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoopMusicBox : MonoBehaviour {

	public List<SoundBox> LoopList = new List<SoundBox>();
	
	public static LoopMusicBox instance;
	
	void Start () {
		instance = this;
	}
	

	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Stop(string music_name) {
		foreach (SoundBox box in LoopList){
			box.Stop();
		}
	}
	
}
