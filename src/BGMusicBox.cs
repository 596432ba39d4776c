/*
 * Plays one looped background track at a time from BGList, chosen by game object name, and
 * cross-fades to a new one. Play starts a fade. Update then drives the volume from the cosine of
 * FadeProgress, switches tracks while the volume is zero, and ends the fade at pi. The first track
 * starts in a coroutine a tenth of a second after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class BGMusicBox : MonoBehaviour {

	public List<SoundBox> BGList = new List<SoundBox>();
	public int StartPlayingWith = 0;
	
	float FadeTime = 3.0f;
	float FadeRate;
	float FadeProgress;
	bool  FadeMusic;
	
	string LastestMusic = "Lol";
	string NextToPlay	= "Loled";
	
	float ScaleRate = 2.0f;
	
	// Use this for initialization
	public static BGMusicBox instance = null;
	void Start () {
		instance = this;
		StartCoroutine(Delayed_StartFirstMusic());
		FadeRate = Mathf.PI / FadeTime;
	}
	
	// Update is called once per frame
	void Update () {
		// The scale is |cos(p)*2| minus 2/3, clamped at 0. At p=0 it is 1.33. It falls to 0 near
		// p=1.23, where |cos| is 1/3, stays at 0 until about 1.91, and climbs back to 1.33 at pi.
		// FadeProgress covers that range in FadeTime seconds.
		float VolumeScale = Mathf.Abs(Mathf.Cos(FadeProgress) * ScaleRate) - ScaleRate / 3.0f;
		VolumeScale = (VolumeScale < 0.0f) ? 0.0f : VolumeScale;
		UpdateBGVolume(VolumeScale);
		if (FadeMusic && FadeProgress < Mathf.PI) {
			FadeProgress += FadeRate * Time.deltaTime;
			
			if (VolumeScale <= 0.0f) {
				PlayBG(NextToPlay);
			}
			
			if (FadeProgress >= Mathf.PI) {
				FadeProgress = Mathf.PI;
				FadeMusic = false;
			}
		}
	}
	
	System.Collections.IEnumerator Delayed_StartFirstMusic() {
		yield return new WaitForSeconds(0.1f);
		DebugUtils.Assert(StartPlayingWith < BGList.Count, "Index given is not within BGList");
		LastestMusic = BGList[StartPlayingWith].gameObject.name;
		BGList[StartPlayingWith].PlayLooped(false);
	}
	
	public void Play(string music_name) {
		if (LastestMusic != music_name) {
			FadeMusic = true;
			FadeProgress = 0.0f;
			NextToPlay = music_name;
		}
	}
	
	/// <summary>
	/// Plays the named track looped, stops the others and records it as the latest music; repeating
	/// it for the track already playing changes nothing.
	/// </summary>
	void PlayBG(string music_name) {
		foreach (SoundBox box in BGList) {
			if (box.gameObject.name == music_name) {
				box.PlayLooped(false);
			} else if (box.AudioSrc.isPlaying) {
				box.Stop();
			}
		}
		LastestMusic = music_name;
	}
	
	public void UpdateBGVolume(float volume) {
		foreach (SoundBox box in BGList){
			box.AudioSrc.volume = VolumeControl.GetInstance().GetBGVolume(volume);
		}
	}
}
