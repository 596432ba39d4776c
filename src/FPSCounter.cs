/*
 * Measures the frame rate in an endless coroutine started from Start. Every `frequency` seconds it
 * divides the frames elapsed by the real seconds elapsed and shows the rounded result in the
 * attached GUIText.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUIText))]
public class FPSCounter : MonoBehaviour
{

    public float frequency = 0.5f;
    public int FramesPerSec { get; protected set; }

    void Start()
    {
        StartCoroutine(FPS());
    }

    IEnumerator FPS()
    {
        for (; ; )
        {
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;
            yield return new WaitForSeconds(frequency);
            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;
            // For example, 30 frames over 0.5 real seconds gives 60 fps.
            FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
			
			gameObject.guiText.text = FramesPerSec.ToString() + " fps";
        }
    }
}
