/*
 * Heals the player over time. MakeActive, called from the heal skill, splits the total heal (base
 * plus red cubes) into five ticks and the duration (base minus blue cubes) into five intervals.
 * Update then heals one tick per interval, with particles and a sound each time, and stops after
 * the fifth tick. Player death cancels an active heal.
 */
using UnityEngine;

public class HealingEffectScript : MonoBehaviour 
{
	//HealingEffect
	public static HealingEffectScript instance;
	
	bool MeActive = false;
	float TimeNow = 0.0f;
	float AmountToHeal;
	float TimeToHeal;
	int HealCounter = 0;
	void Start () 
	{
		DebugUtils.Assert(instance == null, "why do i have 2 healing effect scripts?");
		instance = this;
	}
	
	void Update () 
	{
		gameObject.transform.position = (Globals.PlayerObject.transform.position + new Vector3(0.0f, 2.0f, 0.0f));
		
		if (Globals.PlayerHasDied)
		{
			MeActive = false;
			// Setting the counter to 5 on death also matches the finished state.
			HealCounter = 5;
			TimeNow = 0.0f;
		}
		
		if (MeActive)
		{
			
			TimeNow += Time.deltaTime; 
			
			
			if (TimeNow >= TimeToHeal)
			{
				TimeNow = 0.0f;
				
				
				//same as before :D
				Globals.PlayerObject.GetComponent<CharacterStatus>().HealDamage(AmountToHeal);
				
				
				PlayParticles();
				
				
				HealCounter ++;
				
				
				//PlaySoundsWhatever
				SFX_List.instance.PlayOnce(SFX_List.SFX_Name.HealActivate_1, gameObject.transform.position, 1.0f);
				
				// Stops after exactly five ticks, since MakeActive resets the counter to 0.
				if (HealCounter == 5)
				{
					MeActive = false;
				}
			}
		}
	}
	
	public void PlayParticles()
	{		
		// The cast to int comes before the multiply: 10.7 heal emits 30 particles.
		GetComponent<ParticleSystem>().Emit((int)AmountToHeal * 3);
	}
	
	//call from skill class
	public void MakeActive()
	{
		instance.MeActive = true;
		// A TimeNow of 99 makes the first tick fire on the next Update, provided TimeToHeal is
		// under 99.
		TimeNow = 99.0f;
		HealCounter = 0;//set back!!
		
		
		//same as before :D
		AmountToHeal = (Globals.GameVariables.HealSkillAmount + Globals.GameVariables.HealRedCube * Globals.GameVariables.HealRedCubeBonus) / 5.0f; 
		
		// For example, a base time of 10 with no blue cubes gives a tick every 2 seconds.
		TimeToHeal =  (Globals.GameVariables.HealSkillTime - (Globals.GameVariables.HealBlueCube) * Globals.GameVariables.HealBlueCubeBonus) / 5.0f;
	}
}
