/*
 * Spins and enlarges an effect on each pulsate call, and lets both settle in Update. The scale
 * shrinks back to 1 at 0.75 per second and the spin speed decays by 900 per second. The x and y
 * rotation follow the player model.
 */
using UnityEngine;

public class PacketburstRotation : MonoBehaviour {

    float rotSpd = 0;
    float pulseRate = 450;
    float decayRate = 900;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        float sc = transform.localScale.x;
        sc -= 0.75f * Time.deltaTime;
        if (sc < 1) sc = 1;
        transform.localScale = new Vector3(sc, sc, sc);

        rotSpd -= decayRate * Time.deltaTime;
        if (rotSpd < 0) rotSpd = 0;
        Vector3 elr = transform.localEulerAngles;

        // Locked to player model rotation
        elr.x = Globals.PlayerObjectModel.transform.eulerAngles.x;
        elr.y = Globals.PlayerObjectModel.transform.eulerAngles.y;

        elr.z += rotSpd * Time.deltaTime;
        transform.localEulerAngles = elr;
	}

    public void pulsate() {

        // A pulse raises the spin speed to at least 675 degrees per second, capped at 900. For
        // example, a speed that has decayed to 200 becomes 675.
        if (rotSpd <= pulseRate * 1.5f)
        {
            rotSpd = pulseRate * 1.5f;
        }else
        {
            rotSpd += pulseRate;
        }
        rotSpd = (rotSpd > 900) ? 900 : rotSpd;

        // Update shrinks this 1.25 scale back to 1 in one third of a second.
        float sc = 1.25f;
        transform.localScale = new Vector3(sc, sc, sc);
    }
}
