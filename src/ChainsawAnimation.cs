/*
 * Drives the visible chainsaw model. Each frame it scales to the blue-cube-enlarged size, follows
 * the player model, spins its yaw in proportion to a smoothed animation speed and wobbles its
 * pitch and roll on a timer. ChainsawScript raises AniSpeed and resets offlineTiming on each use.
 * Without a use within TimeBeforeOffline, the speed drops to its minimum and the model fades out.
 */
using UnityEngine;

public class ChainsawAnimation : MonoBehaviour 
{
	
	public float TimeBeforeSlowDown = 0.3f;
	public float DecreaseSpeedBy = 0.1f;
	public float MaxAnimationSpeed = 3.0f;
	public float MinAnimationSpeed = 1.4f;
	
	public float SpeedOfTimer = 5.0f;
	public float FrequencyOfWobble = 3.0f;
	
	public float TimeBeforeOffline = 0.5f;
	
	public float ActualAniSpeed = 1.0f;
	public float offlineTiming = 0.0f; // set from outside
	private float TimeSlowDown = 0.0f;
	public float AniSpeed;
	Animator ani;
	
	float timer;
	
	

	void Start ()
	{
		ani = GetComponent<Animator>();
		// Starts fully transparent almost at once; ChainsawScript fades it in on use.
		iTween.ColorTo(gameObject, iTween.Hash("a", 0, "time", 0.001));
		
	}

	void Update () 
	{

		// Base size plus blue cubes times their bonus, the same size ChainsawScript uses for its
		// hit radius.
		float tempScale = Globals.GameVariables.ChainSawSize + (Globals.GameVariables.ChainSawBlueCube) * Globals.GameVariables.ChainSawBlueCubeBonus;
		

		this.transform.localScale = new Vector3(tempScale, tempScale, tempScale);



		offlineTiming += Time.deltaTime;
		TimeSlowDown += Time.deltaTime;

		timer += Time.deltaTime*SpeedOfTimer;


		// Speed decays over time and is then clamped, between 1.4 and 3.0 by default.
		AniSpeed -= Time.deltaTime*DecreaseSpeedBy;





		if (AniSpeed > MaxAnimationSpeed) 
		{AniSpeed = MaxAnimationSpeed;}
		if (AniSpeed < MinAnimationSpeed)
		{AniSpeed = MinAnimationSpeed;} 
		
		// ActualAniSpeed eases toward AniSpeed, so spin and wobble change smoothly rather than
		// jumping on each click.
		ActualAniSpeed = iTween.FloatUpdate(ActualAniSpeed, AniSpeed, 1.0f);

		// At a smoothed speed of 2, the yaw drops by 500 degrees per second.
		float yaw = transform.eulerAngles.y - ActualAniSpeed* Time.deltaTime*250;

		transform.eulerAngles = new Vector3(Mathf.Cos(timer)*FrequencyOfWobble*ActualAniSpeed,yaw, Mathf.Sin(timer)*FrequencyOfWobble*ActualAniSpeed);
		
		
		transform.position = Globals.PlayerObjectModel.position;


		ani.speed = AniSpeed;


		// While idle, the speed reset and the fade are issued again every frame until a use resets
		// offlineTiming.
		if  (offlineTiming > TimeBeforeOffline)
		{
			AniSpeed = MinAnimationSpeed;
			iTween.ColorTo(gameObject, iTween.Hash("a", 0, "time", 0.1));
			
		}

		
		
	}
}
