/*
 * Holds one shake's magnitude, frequency, duration and counter, all set by the constructor.
 */
using UnityEngine;

public class ShakeEffect
{
	public float Magnitude;
	public float Frequency;
	public float Duration;
	public int ShakeCounter;
	
	public ShakeEffect(float mag, float freq, float dur, int counter) 
	{
		Magnitude = mag;
		Frequency = freq;
		Duration = dur;
		ShakeCounter = counter;
	}
}
