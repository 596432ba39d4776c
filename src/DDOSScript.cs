/*
 * Runs the DDOS blast area through static flags shared with ActualSkillDDOS. Each use sets TurnOn,
 * resets SleepTillTime to 0.5 and grows the area's scale. Once uses stop for that long, Update
 * locks the skill and flashes red for blastDelay. fadeBack then deals damage scaled by the grown
 * size and shrinks the area, and HideMe hides it and unlocks. ChangePos lets the first use of each
 * cycle place the area at the target.
 */
using UnityEngine;

public class DDOSScript : MonoBehaviour 
{
 
    
	public static bool TurnOn = false; 
	public static bool Locked = false; 

	public float PowerOfKnockback = 3200.0f;



	public static float SleepTillTime = 0.5f; // public;
	public static bool ChangePos = true;
	
	
	public static GameObject instance;
 
	
	void Start () 
	{
		instance = gameObject; 
	}
	
	void Update () 
	{
		// Counts down every frame, so while idle it goes below zero.
		SleepTillTime -= Time.deltaTime;
		
		if (TurnOn)
		{
			gameObject.GetComponent<MeshRenderer>().enabled = true;
		}
		
		if (SleepTillTime <= 0.0f && TurnOn == true)
		{
			TurnOn = false;
			ChangePos = true;
			
			
			Locked = true;
			
			// With no blue cubes the delay is 0.49; with 2 cubes at a bonus of 0.1 it would be
			// 0.29.
			float blastDelay = 0.49f - (Globals.GameVariables.DDOSBlueCube) * Globals.GameVariables.DDOSBlueCubeBonus;
			
			iTween.FadeFrom(gameObject, iTween.Hash("r", 1, "g", 0, "b", 0, "time", blastDelay));
			
			// This tween serves to call fadeBack once blastDelay has passed.
			iTween.MoveTo(gameObject, iTween.Hash("time", blastDelay, "oncomplete", "fadeBack"));
		}
	}
	
	
	void HideMe()
	{
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		Locked = false;
		
		// Restores the player's movement speed to normal.
		WASDController.SpeedModifier = 1.0f;
	}
	
	
	//call when hit
	void fadeBack()
	{
		iTween.ScaleTo(gameObject, new Vector3(5.0f, 0.1f, 5.0f), 0.5f);
		// Calls HideMe after 0.2 seconds.
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.2f, "oncomplete", "HideMe"));
		
		
		// The radius is half the x scale, read as the shrink tween starts.
		Collider[] cols  = Physics.OverlapSphere(transform.position, transform.localScale.x / 2.0f);
		
		//our size is 5 times DDOSScript.instance.transform.localScale.x
		// MY:
		// 1 = 50    =  normal
		// 2 = 75
		// 3 = 100 
		// 4 = 125
		// 5 = 150
		// 6 = 175
		
		float Steps = (Globals.GameVariables.DDOSSkillDamageMax - Globals.GameVariables.DDOSSkillDamageMin) / 10.0f;
		
		// The scale set by ActualSkillDDOS is 5 + skillCounter, so counter 1 gives scale 6 and the
		// minimum damage, and counter 11 gives scale 16, the minimum plus 10 steps, which is the
		// maximum. Red cubes add on top.
		float Damage = Globals.GameVariables.DDOSSkillDamageMin + Steps * (transform.localScale.x - 6.0f) + Globals.GameVariables.DDOSRedCube * Globals.GameVariables.DDOSRedCubeBonus; 
		
		foreach(Collider col in cols)
		{
			if (col.gameObject.GetComponent<AllFlags>())
			{
				if (col.gameObject.GetComponent<AllFlags>().PlayerCanDamage)
				{
					CharacterStatus targetStatus = col.transform.GetComponent<CharacterStatus>();
					DebugUtils.Assert(targetStatus);
					
					targetStatus.TakeDamage(Damage); 
					
					Vector3 dir = col.transform.position - this.transform.position;
					dir.y = 0.0f;
					dir = dir.normalized * PowerOfKnockback;
					
					col.rigidbody.AddForce(dir);
				}
			}
		}
	}
}
