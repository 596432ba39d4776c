/*
 * Performs the chainsaw hit. UseSkill, called by ActualSkillChainSaw.MakeSpawner, finds the size
 * from the base size and blue cubes. It then damages and knocks back every collider within 5 ×
 * size that has AllFlags with PlayerCanDamage, and puts a hit particle on each. It also emits a
 * burst tinted by the combo counter, opens the inner piece, starts the loop sound and speeds up
 * ChainsawAnimation. Update keeps this object one unit above the player, so the overlap sphere is
 * centred there.
 */
using UnityEngine;

public class ChainsawScript : MonoBehaviour 
{
	// Sets prefab!
	public float scalePerClick = 0.4f;
	public float maxScale = 2.0f;
	public float minScale = 0.1f;

	public float PowerOfClick = 100.0f;
	public float PowerOfKnockback = 3200.0f;

	private float size = 0.0f;
	public bool DamageActivated = false;
	
	public static ChainsawScript instance;

	/// <summary>
	/// Colour channels are given as fractions of 255.
	/// </summary>
	public Color StartColor = new Color(0.0f, 57.0f/255.0f, 103.0f/255.0f);
	public Color EndColor = new Color(1.0f, 1.0f, 1.0f);


	ParticleSystem chainsawParticle;
	void Start ()
	{
		instance = this;
		chainsawParticle = GameObject.Find("ChainsawParticle").GetComponentInChildren<ParticleSystem>();
		DebugUtils.Assert(chainsawParticle, "Notfound chainsawparticle");
	}
	
	
	void Update () 
	{ 
		GameObject player = Globals.PlayerObject;

		if (player == null)
		{
			return;
		}

		gameObject.transform.position = player.transform.position + new Vector3(0.0f, 1.0f, 0.0f);
	}

	public void UseSkill()
	{
		size = Globals.GameVariables.ChainSawSize + (Globals.GameVariables.ChainSawBlueCube) * Globals.GameVariables.ChainSawBlueCubeBonus;
		
		
		// For example, base size 1 plus 2 blue cubes at a bonus of 0.5 gives size 2 and a radius
		// of 10.
		Collider[] cols  = Physics.OverlapSphere(transform.position, 5.0f * size);
		
		// Damage is the base skill damage plus red cubes times their bonus, the same for every
		// target hit.
		float Damage = Globals.GameVariables.ChainSawSkillDamage +( Globals.GameVariables.ChainSawRedCube * Globals.GameVariables.ChainSawRedCubeBonus);


		//opsæt effekt!!
		GameObject chainsaw = GameObject.Find ("ChainSaw");
		// Fades the model in over 0.25 seconds; ChainsawAnimation fades it out again when idle.
		iTween.ColorTo(chainsaw , iTween.Hash("a",1,"time",0.25));
		
		/*PARTICLE HAHA! :D*/
		float tempScale = (Globals.GameVariables.ChainSawSize + (Globals.GameVariables.ChainSawBlueCube) * Globals.GameVariables.ChainSawBlueCubeBonus) / Globals.GameVariables.ChainSawSize; 
		
		// tempScale is the size relative to the base size: with no blue cubes it is 1, so the
		// particle size is 11.
		chainsawParticle.startSize = 11.0f * tempScale;
		// counter / 10 blends the colours: 0 gives StartColor, 5 lies halfway, 10 gives EndColor.
		chainsawParticle.startColor = StartColor + (EndColor - StartColor)*((float)ActualSkillChainSaw.counter / 10.0f);

		chainsawParticle.Emit(1);
		
		
		foreach(Collider col in cols)
		{
			if (col.gameObject.GetComponent<AllFlags>())
			{
				if (col.gameObject.GetComponent<AllFlags>().PlayerCanDamage)
				{
					CharacterStatus targetStatus = col.transform.GetComponent<CharacterStatus>();
					DebugUtils.Assert(targetStatus);
					
					targetStatus.TakeDamage(Damage); 
					
					// The push is horizontal, away from the saw's centre, with magnitude
					// PowerOfKnockback, and needs the target's rigidbody.
					Vector3 dir = col.transform.position - this.transform.position;
					dir.y = 0.0f;
					dir = dir.normalized * PowerOfKnockback;
					
					col.rigidbody.AddForce(dir);
					
					
					Vector3 lookAt = col.transform.position - Globals.PlayerObject.transform.position;
					// Turning the player-to-target direction by -90 degrees about the up axis
					// points the hit particle sideways across the cut.
					lookAt = Quaternion.AngleAxis(-90.0f, Vector3.up) * lookAt;
					
					GameObject ps = Instantiate(Resources.Load("Particles/StandardPlayerBulletHit"), col.transform.position, Quaternion.identity) as GameObject;
					
					lookAt.y = 0.0f;
					ps.transform.LookAt(lookAt + col.transform.position);
				}
			}
		}

		// Opening the inner piece is what, one Update later, sets DamageActivated.
		ChainsawInnerScript.instance.ActivateInner ();

		SFXLoopBox.instance.Play("ChainsawLoop");
		
		DebugUtils.Assert(chainsaw);
		// Resetting the animation's idle timer keeps the model visible and spinning.
		chainsaw.GetComponent<ChainsawAnimation>().offlineTiming = 0.0f;
		// A saw at its slowest gets a larger boost, 1.5, than one already spinning, 0.4, so the
		// first clicks spin it up fast.
		if (chainsaw.GetComponent<ChainsawAnimation>().AniSpeed <= chainsaw.GetComponent<ChainsawAnimation>().MinAnimationSpeed)
		{
		chainsaw.GetComponent<ChainsawAnimation>().AniSpeed += 1.5f; 	
		} else {
		chainsaw.GetComponent<ChainsawAnimation>().AniSpeed += 0.4f; 	
		}

	}

}
