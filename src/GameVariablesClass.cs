using UnityEngine;

/// <summary>
/// Inspector-tuned balance values; bullets read the tower damage and the EnemyPercent weights from
/// Globals.GameVariables.
/// </summary>
public class GameVariablesClass : MonoBehaviour
{
    /// 
    /// Cube amount added when used
    /// <summary>
    ///  Attack
    /// </summary>
    public float PacketBurstRedCube;
	/// <summary>
	///  Defense
	/// </summary>
    public float PacketBurstBlueCube;
	/// <summary>
	///  Speed
	/// </summary>
    public float PacketBurstYellowCube;
    
	/// <summary>
	///  Attack
	/// </summary>
	public float ChainSawRedCube;
	/// <summary>
	///  Defense
	/// </summary>
	public float ChainSawBlueCube;
	/// <summary>
	///  Speed
	/// </summary>
	public float ChainSawYellowCube;
    
	/// <summary>
	///  Attack
	/// </summary>
	public float DDOSRedCube;
	/// <summary>
	///  Defense
	/// </summary>
	public float DDOSBlueCube;
	/// <summary>
	///  Speed
	/// </summary>
	public float DDOSYellowCube;
    
	/// <summary>
	///  Attack
	/// </summary>
	public float HealRedCube;
	/// <summary>
	///  Defense
	/// </summary>
	public float HealBlueCube;
	/// <summary>
	///  Speed
	/// </summary>
	public float HealYellowCube;
    
	/// <summary>
	///  Attack
	/// </summary>
	public float DashRedCube;
	/// <summary>
	///  Defense
	/// </summary>
	public float DashBlueCube;
	/// <summary>
	///  Speed
	/// </summary>
	public float DashYellowCube;
    
	/// <summary>
	///  Attack
	/// </summary>
	public float BlockRedCube;
	/// <summary>
	///  Defense
	/// </summary>
	public float BlockBlueCube;
	/// <summary>
	///  Speed
	/// </summary>
	public float BlockYellowCube;
    
    
    
    /// Player Tweakables
    public float PlayerStartingHealth = 100;
    public float PlayerStartingMaxHealth = 100;
    
    /// PacketBurst Skill
    public float PacketBurstSkillDamage = 40;
    public float PacketBurstProjectileSpeed = 40;
    /// Cube Bonus when used


	/// <summary>
	///  Attack
	/// </summary>
    public float PacketBurstRedCubeBonus = 5;
	/// <summary>
	///  Defense
	/// </summary>
    public float PacketBurstBlueCubeBonus = 5;
	/// <summary>
	///  Speed
	/// </summary>
    public float PacketBurstYellowCubeBonus = 0.05f;
    
    /// ChainSaw Skill	
    public float ChainSawSkillDamage = 25;
    public float ChainSawSize = 1;
    /// Cube Bonus when used

	/// <summary>
	///  Attack
	/// </summary>
    public float ChainSawRedCubeBonus = 2.5f;
	/// <summary>
	///  Defense
	/// </summary>
    public float ChainSawBlueCubeBonus = 0.05f;
	/// <summary>
	///  Speed
	/// </summary>
    public float ChainSawYellowCubeBonus = 0.05f;
    
    /// DDOS Skill
    public float DDOSSkillDamageMin = 20;
    public float DDOSSkillDamageMax = 125;
    /// Cube Bonus when used

	/// <summary>
	///  Attack
	/// </summary>
    public float DDOSRedCubeBonus = 5;
	/// <summary>
	///  Defense
	/// </summary>
    public float DDOSBlueCubeBonus = 0.05f;
	/// <summary>
	///  Speed
	/// </summary>
    public float DDOSYellowCubeBonus = 0.05f;
    
    // Heal Skill
    public float HealSkillAmount = 30;
    public float HealSkillTime = 5;
    /// Cube Bonus when used

	/// <summary>
	///  Attack
	/// </summary>
    public float HealRedCubeBonus = 10;
	/// <summary>
	///  Defense
	/// </summary>
    public float HealBlueCubeBonus = 1;
	/// <summary>
	///  Speed
	/// </summary>
    public float HealYellowCubeBonus = 0.05f;
    
    // Dash Skill
    public float DashDistance = 0.00001f;
    /// Cube Bonus when used

	/// <summary>
	///  Attack
	/// </summary>
    public float DashRedCubeBonus = 50;
	/// <summary>
	///  Defense
	/// </summary>
    public float DashBlueCubeBonus = 0.1f;
	/// <summary>
	///  Speed
	/// </summary>
    public float DashYellowCubeBonus = 0.05f;
    
    // Block Skill
    public float BlockSkillLife = 30;
    public float BlockSkillDuration = 2;
    /// Cube Bonus when used

	/// <summary>
	///  Attack
	/// </summary>
    public float BlockRedCubeBonus = 15;
	/// <summary>
	///  Defense
	/// </summary>
    public float BlockBlueCubeBonus = 1;
	/// <summary>
	///  Speed
	/// </summary>
    public float BlockYellowCubeBonus = 0.05f;
    
    // Enemies
	/// <summary>
	///  Tower Shooter Starts Here
	/// </summary>
    public float EnemyTowerShooterHealth = 100;
    public float EnemyTowerShooterDamage = 8;
    public float EnemyChargerHealth = 120;
    public float EnemyChargerDamage = 20;
    public float EnemyShielderHealth = 120;
    public float EnemyShielderDamage = 35;
    public float EnemySworderHealth = 120;
    public float EnemySworderDamage = 12;
    public float EnemyFlameTrapDamage = 50;
    public float EnemyFreezeTrapDamage = 0;
    public float EnemyFreezeTrapDuration = 2;
    public float EnemyBoomerHealth = 120;
    public float EnemyBoomerDamage = 20;
    
    /// <summary>
    /// Weights for the scaled and flat parts of the bullet damage; at 0.7 and 0.3 they sum to 1, so
    /// zero defense deals the full base damage.
    /// </summary>
    public float EnemyPercent1 = 0.7f;
    public float EnemyPercent2 = 0.3f;
    
    // Use this for initialization
    void Start()
    {
    
    }
    
    // Update is called once per frame
    void Update()
    {
    
    }
    
    void UpdatePlayerStats()
    {
    }
}
