using UnityEngine;

public class CurrentState : MonoBehaviour 
{
    
    //Current state for UI representation
    public enum States  //The Current Actions the Enemy is Taking
    {
        IDLE,
        CALCULATE_AI,
        JUMPING,
        ATTACK,
        HEAL,
        MOVING,
        BUFFATTACK,
        AOEATTACK,
        VICTORY
    }
    private States m_State;
    public bool __doOnce = true;
    public States currentState
    {
        get
        {
            return m_State;
        }
        // Every assignment, even of the same state, sets __doOnce back to true; nothing here
        // clears it.
        set
        {
            m_State = value;
            __doOnce = true;
        }
    }

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
