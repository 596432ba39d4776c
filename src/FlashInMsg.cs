using UnityEngine;

/// <summary>
/// Flashes one message at a time: the child widget named after the message shows, holds for
/// ShowTime seconds and fades out. YouDied and LevelCleared stay until FlashOutStayMessage.
/// </summary>
public class FlashInMsg : MonoBehaviour
{
	public enum MessageContent
	{
		None,
		YouDied,
		CheckPointHacked,
		RoomCleared,
		SkillGridUpgraded,
		LevelCleared,
		Electrocution,
		Slow,
		FogOfWar,
		EnemyRegen,
		DefenceWeakened,
		Regen,
		FogAndEnemyRegen,
		SlowAndDefenceWeakened
	}

	public static FlashInMsg Instance = null;

	public float ShowTime = 2.0f;
	public float FadeRate = 2.0f;

	private UIWidget Current;
	private float ShowTimeLeft;
	private bool Stay;

	void Awake()
	{
		Instance = this;
	}

	public void FlashInMessage(MessageContent content)
	{
		if (Current)
			Current.alpha = 0.0f;

		Current = transform.FindChild(content.ToString()).GetComponent<UIWidget>();
		Current.alpha = 1.0f;
		ShowTimeLeft = ShowTime;
		Stay = (content == MessageContent.YouDied || content == MessageContent.LevelCleared);
		Debug.Log("Message: " + content);
	}

	public void FlashOutStayMessage()
	{
		Stay = false;
		ShowTimeLeft = 0.0f;
	}

	void Update()
	{
		if (!Current || Stay)
			return;

		ShowTimeLeft -= Time.deltaTime;
		if (ShowTimeLeft <= 0.0f)
			Current.alpha = Mathf.Max(Current.alpha - FadeRate * Time.deltaTime, 0.0f);
	}
}
