/*
 * Runs three countdown timers from the scene's start, each ending one effect on its own: particle
 * emission stops, the mesh is hidden, and the object is destroyed.
 */
using UnityEngine;

public class DBPSuicideScript : MonoBehaviour {

	public float Range;
	public float SecondsBeforeDeath = 2;

	public float RealTimeBeforeDestroy = 5;
	public float TimeBeforeStopParticles = 3;

	// Use this for initialization
	void Start () {
		// Range is drawn from [SecondsBeforeDeath, Range + SecondsBeforeDeath]; with Range 0 and
		// the default 2 it becomes 2, so the mesh hides four seconds in.
		Range = Random.Range(SecondsBeforeDeath, Range + SecondsBeforeDeath);
	}
	
	// Update is called once per frame
	void Update () {
		SecondsBeforeDeath -= Time.deltaTime;
		RealTimeBeforeDestroy -= Time.deltaTime;

		TimeBeforeStopParticles -= Time.deltaTime;
		if(TimeBeforeStopParticles <= 0)
		{
			GetComponent<ParticleSystem>().enableEmission = false;
		}

		if(SecondsBeforeDeath + Range  <= 0)
		{
			GetComponent<MeshRenderer>().enabled = false;
	
		}
		if(RealTimeBeforeDestroy <= 0)
		{
			Destroy(gameObject); 

		}
	}
}
