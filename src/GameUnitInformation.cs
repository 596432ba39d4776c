/*
 * Holds a unit's health, type, controlling player, target and speed. Start forces speed 5 and type
 * Warrior over any inspector values. Update clamps health to the maximum and destroys the object
 * once health drops below zero.
 */
using UnityEngine;

public class GameUnitInformation : MonoBehaviour 
{
    public enum UnitType
    {   
        Warrior,
        Archer,
        Mage
    }
    public enum HumanController
    {
        Player1,
        Player2
    }
    public float m_Health;
    public float m_MaxHealth;
    public UnitType m_UnitType;
    public HumanController m_HumanController;
    public GameObject m_Target;
    public float m_Speed;
	// Use this for initialization
	void Start ()
    {
        m_Speed = 5f;
        m_UnitType = UnitType.Warrior;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(m_Health > m_MaxHealth)
        {
            m_Health = m_MaxHealth;
        }
        // The check is strictly below zero, so a unit at exactly 0 health survives.
        if(m_Health < 0)
        {
            Destroy(gameObject);
        }
	}
}
