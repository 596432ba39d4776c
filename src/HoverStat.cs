/*
 * Shows a tooltip for the gem under the NGUI camera's last hit and hides it when nothing suitable
 * is there. Each frame, Update asks GridBtnHoverCheck and then ResultMBHoverCheck whether the hit
 * object carries gem stats. A positive check calls CreateMBHoverText, which fills the tier, colour
 * and stat text, stacks one icon per positive stat and moves the panel to the hit point. Start
 * must have cached the child labels and sprite before the first Update.
 */
using System.Collections.Generic;
using UnityEngine;

public class HoverStat : MonoBehaviour
{
	private UILabel HoverUILabelText;
	private UILabel HoverUIColorText;
	private UILabel HoverUITierText;
	private Transform HoverUILabel;
	private Transform HoverUISprite;

	/// <summary>
	/// Height of the background sprite per text line; with four lines its y scale is 80 × 4 = 320.
	/// </summary>
	private float YScalePerStat = 80;

	public float HoverIconXOffset = -10;
	public float HoverIconYOffset = 10;
	
	public float HoverTierXOffset = 10;
	public float HoverTierYOffset = 10;

	public float HoverColorXOffset = 10;
	public float HoverColorYOffset = 10;

	private float YOffsetPerStat;
	public float HoverValuesXOffset;

	/// <summary>
	/// Needs at least three icons in the order HP, DEF, MOVE, because CreateMBHoverText indexes 0,
	/// 1 and 2 directly.
	/// </summary>
	public List<Transform> HoverIcons = new List<Transform>();

	/// <summary>
	/// Update uses these children every frame, so each named child and its UILabel must exist.
	/// </summary>
	private void Start () 
	{
		HoverUILabel = transform.FindChild("HoverLabel");
		DebugUtils.Assert(HoverUILabel != null, " Cant find HoverLabel child");

		HoverUILabelText = HoverUILabel.GetComponent<UILabel>();
		DebugUtils.Assert(HoverUILabelText != null, "Cant find UI Label component ");

		HoverUISprite = transform.FindChild("HoverSprite");
		DebugUtils.Assert(HoverUISprite != null, " Cant find HoverSprite child");

		Transform HoverColor = transform.FindChild("HoverColor");
		DebugUtils.Assert(HoverColor != null, " Cant find HoverColor child");

		HoverUIColorText = HoverColor.GetComponent<UILabel>();
		DebugUtils.Assert(HoverUIColorText != null, "Cant find UI Label component ");

		Transform HoverTier = transform.FindChild("HoverTier");
		DebugUtils.Assert(HoverTier != null, " Cant find HoverTier child");

		HoverUITierText = HoverTier.GetComponent<UILabel>();
		DebugUtils.Assert(HoverUITierText != null, "Cant find UI Label component ");
	}
	
	private void Update () 
	{
		bool IsStillHovering = false;

		// With nothing under the UI camera's last hit, every part of the tooltip is hidden.
		if (UICamera.lastHit.transform != null)
		{
			IsStillHovering = GridBtnHoverCheck();
			if(!IsStillHovering)
				IsStillHovering = ResultMBHoverCheck();
		}

		HoverUILabel.gameObject.SetActive(IsStillHovering);
		HoverUISprite.gameObject.SetActive(IsStillHovering);
		HoverUIColorText.gameObject.SetActive(IsStillHovering);
		HoverUITierText.gameObject.SetActive(IsStillHovering);

		// CreateMBHoverText switches icons on one by one, so they are only forced off here.
		if(!IsStillHovering)
		{
			foreach(Transform IconTrans in HoverIcons)
				IconTrans.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns true only when the hit grid button has an MB_Sprite child with a MicroBattery. The
	/// highlight is cleared even when the slot holds no gem.
	/// </summary>
	private bool GridBtnHoverCheck()
	{
		bool IsHovering = false;

		GridBtn HoverGridBtn = UICamera.lastHit.transform.GetComponent<GridBtn>();
		
		if (HoverGridBtn != null)
		{
			Transform MB_Sprite = HoverGridBtn.transform.FindChild("MB_Sprite");
			// Hovering removes the highlight from inventory and skeleton slots but leaves the
			// combine slots as they are.
			if (HoverGridBtn.MyGridType != GridBtn.GridBtnType.CombineGrid)
				HoverGridBtn.HighlightGrid(false);

			if (MB_Sprite != null)
			{
				MicroBattery HoverMicro = MB_Sprite.GetComponent<MicroBattery>();
				if (HoverMicro != null)
				{
					IsHovering = true;
					int Hp = HoverMicro.GetStat(MicroBattery.MicroBatteryStatsType.HP);
					int Def = HoverMicro.GetStat(MicroBattery.MicroBatteryStatsType.DEF);
					int Move = HoverMicro.GetStat(MicroBattery.MicroBatteryStatsType.MOVE_SPD);
					int Lv = HoverMicro.GetLevel();

					CreateMBHoverText(Hp, Def, Move, Lv,HoverMicro.ColourType);
				}
			}
		}

		return IsHovering;
	}

	private bool ResultMBHoverCheck()
	{
		bool IsHovering = false;
		ResultMB HoverMicro = UICamera.lastHit.transform.GetComponent<ResultMB>();
		if (HoverMicro != null)
		{
			IsHovering = true;
			CreateMBHoverText(HoverMicro.GetHp(), HoverMicro.GetDef(), HoverMicro.GetMove(), HoverMicro.GetLv(),HoverMicro.GetColor());
		}
		return IsHovering;
	}
	
	/// <summary>
	/// Builds the text with one line per positive stat. It then places the tier label, colour label
	/// and icons relative to the line count and sizes the background to fit.
	/// </summary>
	private void CreateMBHoverText(int Hp, int Def, int Move, int Lv,MicroBattery.MicroBatteryColour c)
	{
		string HoverText = string.Empty;
		// Counts the two lines that always open the text, plus one for each positive stat. With HP
		// and MOVE positive and DEF zero, it ends at 4.
		int LineCount = 2;

	    HoverUITierText.text = "Tier " + Lv;
		
		HoverText += "  "; // required for spacing
		HoverText += "\n";

		string Indent = "     ";

		if (Hp > 0)
		{
			if (HoverText != string.Empty)
				HoverText += "\n";

			HoverText += Indent + "+ " + Hp;
			LineCount++;
		}
		
		if (Def > 0)
		{
			if (HoverText != string.Empty)
				HoverText += "\n";
			
			HoverText += Indent + "+ " + Def;
			LineCount++;
		}

		if (Move > 0)
		{
			if (HoverText != string.Empty)
				HoverText += "\n";

			HoverText += Indent + "+ " + Move;
			LineCount++;
		}

		// Centres the layout on the line count. With LineCount 4 and HoverIconYOffset 10, y is -10
		// × (2 - 1.5) = -5. With no stats it is +5.
		Vector3 v3HoverTextLocalOffset = new Vector3(0, -HoverIconYOffset * (LineCount / 2f - 1.5f), 0);

		HoverUITierText.transform.localPosition = v3HoverTextLocalOffset + new Vector3
			(HoverTierXOffset, HoverTierYOffset, 0);

		HoverUIColorText.transform.localPosition = v3HoverTextLocalOffset + new Vector3
			(HoverColorXOffset, HoverColorYOffset, 0);


		HoverUIColorText.text = MicroBattery.ColorFromMBColor(c) + "+";

		// Only these three colours set the label colour; any other value keeps the colour set
		// before.
		switch(c)
		{
			case MicroBattery.MicroBatteryColour.RED:
				HoverUIColorText.color = SkillUI.instance.RedTextColor;
				break;
			case MicroBattery.MicroBatteryColour.BLUE:
				HoverUIColorText.color = SkillUI.instance.BlueTextColor;
				break;
			case MicroBattery.MicroBatteryColour.YELLOW:
				HoverUIColorText.color = SkillUI.instance.YellowTextColor;
				break;
		}

		// Icons start one step above the shared offset and climb by HoverIconYOffset per shown
		// stat, so a zero stat leaves no gap. In the example above, HP sits at y 5 and MOVE at 15.
		v3HoverTextLocalOffset.x += HoverIconXOffset;
		v3HoverTextLocalOffset.y += HoverIconYOffset;


		//ICON OFFSETS
		if(Hp > 0)
		{
			HoverIcons[0].localPosition = v3HoverTextLocalOffset;
			v3HoverTextLocalOffset.y += HoverIconYOffset;
			HoverIcons[0].gameObject.SetActive(true);
		}
		else
			HoverIcons[0].gameObject.SetActive(false);
			
		if(Def > 0)
		{
			HoverIcons[1].localPosition = v3HoverTextLocalOffset;
			v3HoverTextLocalOffset.y += HoverIconYOffset;
			HoverIcons[1].gameObject.SetActive(true);
		}
		else
			HoverIcons[1].gameObject.SetActive(false);


		if(Move > 0)
		{
			HoverIcons[2].localPosition = v3HoverTextLocalOffset;
			v3HoverTextLocalOffset.y += HoverIconYOffset;
			HoverIcons[2].gameObject.SetActive(true);
		}
		else
			HoverIcons[2].gameObject.SetActive(false);

		HoverUILabelText.text = HoverText;

		Vector3 v3LocalOffset = new Vector3(-.3f, (YOffsetPerStat * LineCount) / 2f, 0);

		// The panel follows the world point of the last UI hit, so it moves with the cursor while
		// hovering.
		this.transform.position = UICamera.lastHit.point + v3LocalOffset;
		HoverUISprite.transform.localScale = new Vector3(240, YScalePerStat * LineCount, 0); 
	}

}
