using System.Collections.Generic;
using UnityEngine;

public partial class SFXLoopBox : MonoBehaviour
{
	public List<SoundBox> LoopedSFXList = new List<SoundBox>();
	public static SFXLoopBox instance = null;
	
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	// choose a sound clip
	public void Play(string music_name) {
		PlayLoopedSFX(music_name);
	}

	void PlayLoopedSFX(string music_name) {
		foreach (SoundBox box in LoopedSFXList) {
			if (box.gameObject.name == music_name) {
				box.PlayLooped(false);
			}
		}
	}

	public void Stop(string music_name) {
		foreach (SoundBox box in LoopedSFXList) {
			if (box.gameObject.name == music_name) {
				box.Stop();
			}
		}
	}
}
