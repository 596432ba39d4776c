/*
 * After waiting delay seconds, moves the object back and forth along z between its start and a
 * point 5 units toward negative z. Each stroke moves at 5 units per second, so a full cycle takes
 * about 2 seconds.
 */
using UnityEngine;

public class PuzzleHammerScript : MonoBehaviour 
{
    Vector3 originalPositon;
    public float delay;
    Vector3 offset = new Vector3(0f,0f,-5f);
    bool moveForward = true;
	// Use this for initialization
	void Start () 
    {
        originalPositon = this.transform.position;
	}
	
	// Update is called once per frame
	void Update ()
    {
        delay -= Time.deltaTime; 
        if(delay < 0f)
        {
            // Pins delay just below zero so it stays negative without drifting further each frame.
            delay = -0.01f;
            if(moveForward)
            {
                gameObject.transform.position += Time.deltaTime * offset;
                // Turns around only after passing the far point, so the end can overshoot by one
                // frame's step; the return check works the same way.
                if(gameObject.transform.position.z < (originalPositon + offset).z)
                {
                    moveForward = false;
                }
            }
            else
            {
                gameObject.transform.position -= Time.deltaTime * offset;
                
                if(gameObject.transform.position.z > originalPositon.z)
                {
                    moveForward = true;
                }       
            }
        }
	}

}
