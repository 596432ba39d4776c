using UnityEngine;

/// <summary>
/// Base of every enemy's A.I. Start creates the unit that the subclass fills with behaviours; the
/// unit runs in FixedUpdate, since every subclass declares its own Update. CharacterStatus turns it
/// off when the enemy dies and on again when the pool reuses it.
/// </summary>
public class AIBase : MonoBehaviour
{
	public AIUnit refAIUnit;
	public bool IsOn = true;

	public virtual void Start()
	{
		refAIUnit = new AIUnit();
	}

	public void TurnOn()
	{
		IsOn = true;
	}

	public void TurnOff()
	{
		IsOn = false;
	}

	void FixedUpdate()
	{
		if (IsOn && refAIUnit != null)
			refAIUnit.Evaluate();
	}
}
