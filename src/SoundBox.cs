/*
 * Wraps the sibling AudioSource, which RequireComponent ensures exists, and records its starting
 * volume in Start. Both play methods set looping first, then restart the clip only when
 * overridePrev is true or nothing is playing.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundBox : MonoBehaviour {
	public AudioSource AudioSrc;
	public float DefaultVolume;

	void Start () {
		AudioSrc = transform.GetComponent<AudioSource>();
		DebugUtils.Assert(AudioSrc != null, "Cannot find Audio Source Component");
		DefaultVolume = AudioSrc.volume;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	// play
	public void PlayOnce(bool overridePrev) {
		AudioSrc.loop = false;
		if (overridePrev || !AudioSrc.isPlaying) {
			AudioSrc.Play();
		}
	}
	
	public void PlayLooped(bool overridePrev) {
		AudioSrc.loop = true;
		if (overridePrev || !AudioSrc.isPlaying) {
			AudioSrc.Play();
		}
	}
	
	// Stop
	public void Stop() {
		AudioSrc.Stop();
	}
}
