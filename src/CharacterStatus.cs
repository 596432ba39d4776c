/*
 * Tracks a character's health and combat stats, applies damage, healing and timed regeneration,
 * and runs the death sequence. Awake copies the inspector values so Restart can put them back when
 * a pooled object is reused. TakeDamage and HealDamage change Hp at once. Each frame Update clamps
 * Hp, handles death and falling, and applies regen. A dead enemy goes back to the ObjectPool,
 * while the dead player is held at Hp 1 and moved out of sight.
 */
using UnityEngine;

public class CharacterStatus : MonoBehaviour
{
	public float	Hp;
	public float	MaxHp;
	public float 	Attack;
	public float 	TempAttack;
	public float 	Defense;
	public float	TempDefense;
	public float	MoveSpeed;
	
	/// <summary>
	/// Baseline copies taken in Awake; Restart writes them back so a reused character starts with
	/// its original stats rather than damaged ones.
	/// </summary>
	private float	m_Hp;
	private float	m_MaxHp;
	private float 	m_Attack;
	private float 	m_TempAttack;
	private float 	m_Defense;
	private float	m_TempDefense;
	private float	m_MoveSpeed;
	public bool		WasSpawned;
	public bool		ImSafe;
	
	public bool	DropItems = true;
	
	GameObject	healthBar;
	
	public float TimeToFlash = 0.2f;
    
	bool		BeingAnimated;
	
	public GameObject	StandardDeathPrefab;
	
	public bool	HasHealthBar = true;
	public float	HealthbarOffset = 4.0f;

	/// <summary>
	/// Incoming damage is divided by this; a value of exactly 2.0 also makes the death effect last
	/// 1.5 times as long.
	/// </summary>
	float Hp_Modifier = 1.0f;
	float Dmg_Modifier = 1.0f;

	public float AOE_DD_Modifier = 1.0f;
	
	/// <summary>
	/// Regen window in seconds and Hp per second, set by StartRegen and drained by CheckForRegen; a
	/// negative amount drains health.
	/// </summary>
	private float RegenDuration;
	private float RegenAmount;

	void Awake()
	{
		// Save unmodified stats
		m_Hp = this.Hp;
		m_MaxHp = this.MaxHp;
		m_Attack = this.Attack;
		m_TempAttack = this.TempAttack;
		m_Defense = this.Defense;
		m_TempDefense = this.TempDefense;
	}

	// Use this for initialization
	void Start()
	{
	}

	// Reset stats and attach a health bar
	private void Restart()
	{
		this.Hp = m_Hp;
		this.MaxHp = m_MaxHp;
		this.Attack = m_Attack;
		this.TempAttack = m_TempAttack;
		this.Defense = m_Defense;
		this.TempDefense = m_TempDefense;

		WasSpawned = true;
		DropItems = true;

		// The bar is always fetched and only hidden when HasHealthBar is false, so healthBar still
		// holds an object.
		healthBar = ObjectPool.instance.GetObjectForType("HealthBar", false);
		healthBar.GetComponent<HealthBarLogic>().target = this.gameObject;
		healthBar.GetComponent<HealthBarLogic>().offset = new Vector3(0, HealthbarOffset, 0);
		if(!HasHealthBar)
			healthBar.SetActive(false);
		AIBase ai = this.gameObject.GetComponent<AIBase>();
		if(ai)
			ai.TurnOn();
	}

	// Update is called once per frame
	void Update()
	{
		// While this flag is set, no death, clamp, fall or regen step runs; AnimationCompleted
		// clears it.
		if (BeingAnimated == true)
			return;
		if(Hacks.GodMode && this.name == "Player")
			Hp = 50000;
		
		/// Check if dead
		if (Hp <= 0)
		{
			Hp = 0;
			AIBase ai = this.gameObject.GetComponent<AIBase>();
			if(ai)
				ai.TurnOff();
			// Enemy death
			if(this.name != "Player")
			{
				// Every non-player character must carry GenericEnemyScript. The Spawner's count
				// rises only when loot is on and the name lacks Crystal.
				GenericEnemyScript enemyContoller = this.GetComponent<GenericEnemyScript>();
				enemyContoller.AddKillCount();
				if (this.DropItems == true && !this.name.Contains("Crystal"))
					Spawner.instance.AddKillCount();
				ObjectPool.instance.PoolObject(this.gameObject);
				if(healthBar)
					ObjectPool.instance.PoolObject(healthBar);
				float deathTimeMultiplier = (this.Hp_Modifier == 2.0f) ? 1.5f : 1.0f;
				enemyContoller.SpawnDeathScript(StandardDeathPrefab, deathTimeMultiplier);
				enemyContoller.PlayDeathMusic();
			}
			// Drop Items if IGotLoot Found
			if (this.gameObject.GetComponent<IGotLoot>() && this.DropItems == true)
				this.gameObject.GetComponent<IGotLoot>().DropLoot();

			// Special case if its the player, show him the loadscreen
			if (this.name == "Player")
			{
				Globals.ShowDeathScreen();
				Globals.PlayerHasControl = false;
				Spawner.instance.StopSpawner();
				Globals.KillAllEnemies();
				// Teleport out of sight
				Hp = 1.0f;
				if(Globals.PlayerHasDied == false)
				{
					FlashInMsg.Instance.FlashInMessage(FlashInMsg.MessageContent.YouDied);
					SFX_List.instance.PlayOnce(SFX_List.SFX_Name.PlayerDeath, this.gameObject.transform.position, 1.0f);
					Globals.PlayerHasDied = true;
					Instantiate(StandardDeathPrefab, this.gameObject.transform.position+new Vector3(0,0.2f,0), Quaternion.identity);
					Globals.CameraHasControl = true;

					Globals.PlayerObject.transform.position = new Vector3(-999, -999, -999);
				}
				
			}
				
		}
		// The clamp comes before regen, so regen can leave Hp above MaxHp until the next frame.
		if (Hp > MaxHp)
			Hp = MaxHp;
		// Falling below y -20 kills the character on the next frame; the dead player, moved out
		// of sight below, is left at Hp 1.
		if (this.transform.position.y < -20 && !(this.name == "Player" && Globals.PlayerHasDied))
			Hp = 0;
		
		// The fill is Hp over m_MaxHp plus one: 50 of 100 Hp gives 50/101, about 0.495.
		if (healthBar)
			healthBar.GetComponent<HealthBarLogic>().HPUpdate (Hp / (m_MaxHp+1.0f));
		
		CheckForRegen();
	}
	
	/// Damage will fill into this :D
	public void TakeDamage (float dmg)
	{
		// Don't damage the player in god mode
		if(Hacks.GodMode && this.name == "Player")
			return;
		else if(Hacks.GodMode && this.name != "Player")
		{
			Hp = 0;
			if (healthBar)
				healthBar.GetComponent<HealthBarLogic>().HPUpdate (Hp / (m_MaxHp+1.0f));
			return;
		}
		// Add Camera Shake when player gets damaged
		if(this.name == "Player"){
			// Only damage to the player is scaled here, and the shake grows with it: 16 damage
			// gives a strength of 2.
			dmg *= AOE_DD_Modifier;
			CameraShake.instance.AddShake(dmg/8, 15.0f, 0.3f);
		}
		// With Hp_Modifier 2.0, 16 damage removes 8 Hp; the next Update handles death.
		Hp -= (dmg / Hp_Modifier);
		
		if (Hp <= 0)
			Hp = 0;
		if (healthBar)
			healthBar.GetComponent<HealthBarLogic>().HPUpdate (Hp / (m_MaxHp+1.0f));
		UpdateGUIHp();
	}
	
	public void HealDamage (float dmg)
	{
		Hp += dmg;
		
		if (Hp >= MaxHp)
			Hp = MaxHp;
		if (healthBar)
			healthBar.GetComponent<HealthBarLogic>().HPUpdate (Hp / (m_MaxHp+1.0f));
		UpdateGUIHp();
	}
	
	void KnockBack (Vector3 Direction)
	{
		rigidbody.AddForce (Direction);
	}
	
	void AnimationCompleted ()
	{
		BeingAnimated = false;
	}
	
	void UpdateGUIHp ()
	{
	}
	
	public bool IsDegen() {
		return RegenDuration > 0.0f && RegenAmount < 0.0f;
	}

	public void StartRegen(float amount) {
		// The window lasts 0.1 s, so the effect must be renewed to persist: an amount of -20 left
		// alone removes about 2 Hp.
		RegenDuration = 0.1f;
		RegenAmount = amount;
	}

	void CheckForRegen() {
		if(RegenDuration > 0.0f) {
			RegenDuration -= Time.deltaTime;
			Hp += RegenAmount * Time.deltaTime;
		}
	}

	// Boss buff functions
	public void UpsizeHealth(float hp_mod)
	{
		Hp_Modifier = hp_mod;
		// Any modifier above 1 scales the body by 1.5 and raises the bar; healthBar must already
		// be set.
		if(Hp_Modifier > 1.0f)
		{
			float scale = 1.5f;
			transform.localScale = new Vector3(scale, scale, scale);
			healthBar.GetComponent<HealthBarLogic>().offset = new Vector3(0, HealthbarOffset*1.5f, 0);
		}
		else
		{
			float scale = 1.0f;
			transform.localScale = new Vector3(scale, scale, scale);
		}
	}

	public void UpsizeDamage(float dmg_mod)
	{
		Dmg_Modifier = dmg_mod;
	}
}
