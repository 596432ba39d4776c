/*
 * Keeps a list of timed shake requests and turns the strongest one still running into one shake
 * value per frame. AddShake queues a request and returns its counter, which StopShake later uses
 * to end that request early. Update counts every request down each frame and drops the expired
 * ones; when the active request ends, FindNewShake picks the largest magnitude left.
 * CurrentShakeIndex and CurrentShakeCounter must stay in step, and because the index shifts
 * whenever the list shrinks, it is found again from the counter. Other scripts read GetShakeValue
 * through the static instance set in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraShake : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
        instance = this;
    }
	
	// Update is called once per frame
	void Update () {
        Num_ShakesQueued = ShakeList.Count;
        // Every queued request ages, not only the active one, so a weaker shake added under a
        // stronger one can run out before it is ever shown.
        foreach (ShakeEffect se in ShakeList)
            se.Duration -= Time.deltaTime;

        if (CameraIsShaking)
        {
            // This is read before RemoveAll, because the index is no longer valid once entries are
            // removed.
            bool currentTimedOut = TimeOut(ShakeList[CurrentShakeIndex]);

            // If other entries were removed and the active one survived, its position may have
            // moved, so it is found again by counter.
            if (ShakeList.RemoveAll(TimeOut) != 0 && !currentTimedOut)
                CurrentShakeIndex = ShakeList.FindIndex(CompareCounters);

            if (currentTimedOut) FindNewShake();
        }
	}

    private bool CameraIsShaking;
    
    private int CurrentShakeIndex;

    private int CurrentShakeCounter;

    private int ShakeCounters;

    public int Num_ShakesQueued;

    private List<ShakeEffect> ShakeList = new List<ShakeEffect>();

    public int AddShake(float magnitude, float frequency, float duration)
    {
        ShakeList.Add(new ShakeEffect(magnitude, frequency, duration, ShakeCounters));

        // A new request takes over only when nothing is shaking or it is stronger. With magnitudes
        // 1, 2 and 0.5 added in that order, the request with magnitude 2 (counter 1) ends up
        // active.
        if (!CameraIsShaking || magnitude > ShakeList[CurrentShakeIndex].Magnitude)
        {
            CurrentShakeIndex = ShakeList.Count-1;
            CurrentShakeCounter = ShakeCounters;
            CameraIsShaking = true;
        }

        // Returns the counter given to this request and then advances it, so each request gets a
        // distinct ID.
        return ShakeCounters++;
    }

    public void StopShake(int counter)
    {
        int i = 0; bool present = false
            ;
        for (; i < ShakeList.Count; ++i )
        {
            if (ShakeList[i].ShakeCounter == counter)
            {
                // A negative duration makes Update's RemoveAll drop the entry on the next frame,
                // and it also makes FindNewShake skip it right away.
                ShakeList[i].Duration = -1;
                present = true;
                break;
            }
        }

        if (present && CompareCounters(ShakeList[i]))
            FindNewShake();
    }

    private void FindNewShake()
    {
        CameraIsShaking = false;
        for (int i = 0; i < ShakeList.Count; ++i)
        {
            if (ShakeList[i].Duration > 0)
            {
                if (!CameraIsShaking)
                {
                    CurrentShakeIndex = i;
                    CameraIsShaking = true;
                }
                else if (ShakeList[i].Magnitude > ShakeList[CurrentShakeIndex].Magnitude)
                    CurrentShakeIndex = i;

                CurrentShakeCounter = ShakeList[CurrentShakeIndex].ShakeCounter;
            }
        }
    }

    public float GetShakeValue()
    {
        float rtnValue = 0;

        // PerlinNoise sampled along x at time times frequency gives a value near 0 to 1, so the
        // result moves between about 0 and the magnitude.
        if (CameraIsShaking)
            rtnValue = ShakeList[CurrentShakeIndex].Magnitude * 
                Mathf.PerlinNoise(Time.time * ShakeList[CurrentShakeIndex].Frequency, 0);

        return rtnValue;
    }

    private bool TimeOut(ShakeEffect se)
    {
        return (se.Duration <= 0);
    }

    private bool CompareCounters(ShakeEffect se)
    {
        return (se.ShakeCounter == CurrentShakeCounter);
    }

    public float Testing_Magnitude = 1.5f;
    public float Testing_Frequency = 10;
    public float Testing_Duration = 2;

    public static CameraShake instance = null;
}
