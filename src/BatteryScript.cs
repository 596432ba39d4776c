/*
 * Turns a linked BatteryControl off after every fourth hit by an object named "Bullet", then back
 * on after RespawnTime seconds. OnTriggerEnter counts the hits and Update runs the countdown.
 */
using UnityEngine;

public class BatteryScript : MonoBehaviour 
{
    public GameObject ControlObjectName;
    private int BulletCounter  = 0;
    private float RespawnTime = 3;
    private float CurrentRespawnTime = 3;
    private bool LaserOn = true;
    private int BulletCounterLimit = 4;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	    // Counts down only while the laser is off. CurrentRespawnTime is refilled on reactivation,
	    // so each outage lasts 3 seconds.
	    if(!LaserOn)
        {
            CurrentRespawnTime -= Time.deltaTime;
            if(CurrentRespawnTime <= 0)
            {
                CurrentRespawnTime = RespawnTime;
                LaserOn = true;
                ControlObjectName.GetComponent<BatteryControl>().TurnOn();
            }
        }

	}


    void OnTriggerEnter(Collider col)
    {
        print(col.name);
        //if bullet
        if(col.name == "Bullet")
        {
            // Hits are counted even while the laser is off, so a new count of four can build up
            // during an outage.
            BulletCounter += 1;
            //if bullet is enough
            if(BulletCounter == BulletCounterLimit)
            {
                //Reset bullet counter
                BulletCounter = 0;
                //turn Laser off
                LaserOn = false;
                ControlObjectName.GetComponent<BatteryControl>().TurnOff();
            }
        }
    }
}
