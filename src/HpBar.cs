using UnityEngine;

/// <summary>
/// The player's HP bar: the fill shows Hp against MaxHp every frame, the label both numbers.
/// </summary>
public class HpBar : MonoBehaviour
{
	public static HpBar instance = null;

	public UISprite Bar;
	public UILabel Text;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		UpdateMaxHP();
	}

	/// <summary>
	/// Redraws the bar; InventorySystem calls it after changing the player's MaxHp.
	/// </summary>
	public void UpdateMaxHP()
	{
		CharacterStatus status = Globals.PlayerObject.GetComponent<CharacterStatus>();
		Bar.fillAmount = status.Hp / status.MaxHp;
		Text.text = Mathf.RoundToInt(status.Hp) + "/" + Mathf.RoundToInt(status.MaxHp);
	}
}
