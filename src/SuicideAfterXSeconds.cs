using UnityEngine;

public class SuicideAfterXSeconds : MonoBehaviour {
    public float Range;
    public float SecondsBeforeDeath = 2;

	// Use this for initialization
	void Start () {
        // Range becomes a random extra delay, so the object lives between SecondsBeforeDeath and
        // Range + SecondsBeforeDeath.
        Range = Random.Range(0.0f, Range);
	}
	
	// Update is called once per frame
	void Update () {
        SecondsBeforeDeath -= Time.deltaTime;
        if (SecondsBeforeDeath + Range <= 0)
        {
            Destroy(gameObject);
        }
	}
}
