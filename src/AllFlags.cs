using UnityEngine;

/// <summary>
/// Per-object flags that bullets read from the collider they hit to decide whether to pool
/// themselves and whether to deal damage.
/// </summary>
public class AllFlags : MonoBehaviour
{
	/// <summary>
	/// Player Flags
	/// </summary>
	public bool	DestroyPlayerBulletsThatHitMe;
	
	/// <summary>
	/// Enemy Flags
	/// </summary>
	public bool	DestroyEnemyBulletsThatHitMe;
	public bool	PlayerCanDamage;
	public bool	EnemyCanDamage;
	public bool IsDashing;
	
	
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
