/*
 * Drives the skill help panel. Start takes the skill panels it looks up by name and builds ten
 * fill sprites and ten border sprites per colour for each panel, all hidden at first. ShowHelpFor
 * switches which panel is shown, resets its fades and starts the selected circle spinning.
 * UpdateHelp copies the active skill's red, blue and yellow cube counts from Globals.GameVariables
 * into target values. Update then fades in the active panel's texts, icon and circle every frame,
 * and grows or shrinks its bars toward those targets. Only the skill in Active_Skill is animated.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillHelp : MonoBehaviour {

    /// <summary>
    /// Set in Start, so any call made through it before this component's Start has run finds null.
    /// </summary>
    public static SkillHelp instance;

    /// <summary>
    /// Start appends the four skill panels in skill-ID order and then the default panel.
    /// ShowHelpFor indexes this list by skill ID, so the order of those calls is the ID mapping.
    /// </summary>
    public List<Transform> HelpTexts = new List<Transform>();
    /// <summary>
    /// These per-skill lists are filled in Start in the same order as HelpTexts, so index n belongs
    /// to skill n.
    /// </summary>
    private List<UILabel> RedTexts = new List<UILabel>();
    private List<UILabel> BlueTexts = new List<UILabel>();
    private List<UILabel> YellowTexts = new List<UILabel>();
    private List<UILabel> SkillNameTexts = new List<UILabel>();
    private List<UILabel> DetailTexts = new List<UILabel>();
    private List<UISprite> SkillIcons = new List<UISprite>();
    /// <summary>
    /// These three lists are never filled here, yet ShowHelpFor and Update index them by skill ID.
    /// Each needs at least Num_Skill entries assigned in the inspector.
    /// </summary>
    public List<UISprite> SelectedCircles = new List<UISprite>();
    public List<ShowHelpSkillCircleBtn> SelectedCirclesControls = new List<ShowHelpSkillCircleBtn>();
    public List<Spinning> SelectedCircleSpinAnimation = new List<Spinning>();
    
    /// <summary>
    /// Fixed at four; GetStatsValue and the name lookups in Start assume this count.
    /// </summary>
    private int Num_Skill = 4;

    /// <summary>
    /// For each skill, three counts in red, blue, yellow order. This is the baseline taken when the
    /// skill was last shown: bars below it appear at full size, and bars from it up to the target
    /// pop in.
    /// </summary>
    private List<List<int>> TempValues = new List<List<int>>();
    /// <summary>
    /// For each skill, the red, blue and yellow cube counts from the last UpdateHelp. Bar i of a
    /// colour is lit only while i is below its count, so only values from 0 to 10 change what is
    /// drawn.
    /// </summary>
    private List<List<int>> TargetValues = new List<List<int>>();

    /// <summary>
    /// The outer index is the skill and the inner index is the bar, 0 to 9. Fill and border sprites
    /// at the same indices share a position and are animated together.
    /// </summary>
    private List<List<UISprite>> RedFill = new List<List<UISprite>>();
    private List<List<UISprite>> BlueFill = new List<List<UISprite>>();
    private List<List<UISprite>> YellowFill = new List<List<UISprite>>();
    private List<List<UISprite>> RedBorder = new List<List<UISprite>>();
    private List<List<UISprite>> BlueBorder = new List<List<UISprite>>();
    private List<List<UISprite>> YellowBorder = new List<List<UISprite>>();

    /// <summary>
    /// The skill whose panel is showing. Any value outside 0 to Num_Skill-1 stops the per-frame
    /// animation, and Num_Skill itself shows the default panel.
    /// </summary>
    public int Active_Skill;

    public GameObject RedBarFill;
    public GameObject BlueBarFill;
    public GameObject YellowBarFill;
    public GameObject RedBarBorder;
    public GameObject BlueBarBorder;
    public GameObject YellowBarBorder;
    /// <summary>
    /// Start multiplies both base sizes by this once. At 3, the fill becomes 114 by 72 and the
    /// border 99 by 54, which is the full-size localScale the bar animation uses.
    /// </summary>
    public float SkillStat_Scale = 3.0f;
    private Vector3 SkillStat_FillSz = new Vector3(38.0f, 24.0f, 0.0f);
    private Vector3 SkillStat_BorderSz = new Vector3(33.0f, 18.0f, 0.0f);
    public float SkillStat_OffsetX;
    public float SkillStat_OffsetY;
    public float SkillStat_SpacingX;
    public float SkillStat_SpacingY;
    public float SkillStat_ColorOffset;

    private float SkillHelp_FadeInRate = 1.5f;
    public Color VisibleCircleColor;
    public Color InvisibleCircleColor;
    /// <summary>
    /// A blink amount added on top of the selected circle's alpha, kept between 0 and LowCutoff.
    /// SelectedCircleFadeIn says whether it is rising.
    /// </summary>
    private float SelectedCircleFadeState = 0.0f;
    private bool SelectedCircleFadeIn = false;

    private float SkillStatBar_ColorInRate = 1.5f;
    private float SkillStatBar_AlphaInRate = 2.0f;
    private float SkillStatBar_ColorOutRate = 3.0f;
    private float SkillStatBar_AlphaOutRate = 2.0f;

    /// <summary>
    /// Used both as the cap on the circle's base alpha and as the blink amplitude, so a faded-in
    /// circle's alpha stays between 0.5 and 1.0.
    /// </summary>
    private float LowCutoff = 0.5f;

    // Use this for initialization
    private void Start () {
        instance = this;

        /* Get help text for each skill */
        HelpTexts.Add(DebugUtils.FindChild(transform, "SkillPacketBurstText"));
        HelpTexts.Add(DebugUtils.FindChild(transform, "SkillChainsawText"));
        HelpTexts.Add(DebugUtils.FindChild(transform, "SkillDashText"));
        HelpTexts.Add(DebugUtils.FindChild(transform, "SkillHealText"));

        SkillStat_FillSz *= SkillStat_Scale;
        SkillStat_BorderSz *= SkillStat_Scale;

        /* Make copies of Red, Blue, Yellow Bar as desired */
        int count = 0;
        // count is helpText's index in HelpTexts, used to reach the per-skill lists created in
        // this same pass.
        foreach (Transform helpText in HelpTexts)
        {
            UILabel redText             = DebugUtils.FindChild(helpText, "RedText").GetComponent<UILabel>();
            DebugUtils.Assert(redText != null, "Cannot find RedText");
            RedTexts.Add(redText);

            UILabel blueText            = DebugUtils.FindChild(helpText, "BlueText").GetComponent<UILabel>();
            DebugUtils.Assert(blueText != null, "Cannot find BlueText");
            BlueTexts.Add(blueText);

            UILabel yellowText          = DebugUtils.FindChild(helpText, "YellowText").GetComponent<UILabel>();
            DebugUtils.Assert(yellowText != null, "Cannot find YellowText");
            YellowTexts.Add(yellowText);

            // Three zeros per skill, in red, blue, yellow order, so the [skill][0..2] indexing
            // used later stays in range.
            TempValues.Add(new List<int>());
            TargetValues.Add(new List<int>());
            for (int i = 0; i < 3; i++)
            {
                TempValues[TempValues.Count - 1].Add(0);
                TargetValues[TargetValues.Count - 1].Add(0);
            }

            UILabel detailText = DebugUtils.FindChild(helpText, "DetailText").GetComponent<UILabel>();
            DebugUtils.Assert(detailText != null, "Cannot find DetailText");
            DetailTexts.Add(detailText);

            UILabel skillNameText = DebugUtils.FindChild(helpText, "SkillNameText").GetComponent<UILabel>();
            DebugUtils.Assert(skillNameText != null, "Cannot find SkillNameText");
            SkillNameTexts.Add(skillNameText);

            UISprite skillIcon = DebugUtils.FindChild(helpText, "SkillIcon").GetComponent<UISprite>();
            DebugUtils.Assert(skillIcon != null, "Cannot find SkillIcon");
            SkillIcons.Add(skillIcon);

            /*  For each Text, create 10 Red, Blue, and Yellow Bar*/
            RedFill.Add(new List<UISprite>());
            BlueFill.Add(new List<UISprite>());
            YellowFill.Add(new List<UISprite>());
            RedBorder.Add(new List<UISprite>());
            BlueBorder.Add(new List<UISprite>());
            YellowBorder.Add(new List<UISprite>());
            // Ten instances per colour of each prefab. UpdateSkillStatBars loops exactly ten
            // times, so a count above 10 still shows only ten bars.
            for (int i = 0; i < 10; i++)
            {
                GameObject redObj = Instantiate(RedBarFill, Vector3.zero, Quaternion.identity) as GameObject;
                RedFill[count].Add(redObj.GetComponent<UISprite>());
                DebugUtils.Assert(RedFill[count][RedFill[count].Count - 1] != null, "Cannot find UISprite");
                GameObject redB = Instantiate(RedBarBorder, Vector3.zero, Quaternion.identity) as GameObject;
                RedBorder[count].Add(redB.GetComponent<UISprite>());
                DebugUtils.Assert(RedBorder[count][RedBorder[count].Count - 1] != null, "Cannot find UISprite");

                GameObject blueObj = Instantiate(BlueBarFill, Vector3.zero, Quaternion.identity) as GameObject;
                BlueFill[count].Add(blueObj.GetComponent<UISprite>());
                DebugUtils.Assert(BlueFill[count][BlueFill[count].Count - 1] != null, "Cannot find UISprite");
                GameObject blueB = Instantiate(BlueBarBorder, Vector3.zero, Quaternion.identity) as GameObject;
                BlueBorder[count].Add(blueB.GetComponent<UISprite>());
                DebugUtils.Assert(BlueBorder[count][BlueBorder[count].Count - 1] != null, "Cannot find UISprite");

                GameObject yellowObj = Instantiate(YellowBarFill, Vector3.zero, Quaternion.identity) as GameObject;
                YellowFill[count].Add(yellowObj.GetComponent<UISprite>());
                DebugUtils.Assert(YellowFill[count][YellowFill[count].Count - 1] != null, "Cannot find UISprite");
                GameObject YellowB = Instantiate(YellowBarBorder, Vector3.zero, Quaternion.identity) as GameObject;
                YellowBorder[count].Add(YellowB.GetComponent<UISprite>());
                DebugUtils.Assert(YellowBorder[count][YellowBorder[count].Count - 1] != null, "Cannot find UISprite");
            }

            // Parenting the bars under the panel makes them appear and disappear with it when
            // ShowHelpFor toggles the panel's GameObject. Alpha starts at zero so nothing shows
            // before the first fade-in.
            foreach (UISprite redObj in RedFill[count])
            {
                redObj.transform.parent = helpText;
                redObj.color = ZeroAlpha(redObj.color);
            }

            foreach (UISprite blueObj in BlueFill[count])
            {
                blueObj.transform.parent = helpText;
                blueObj.color = ZeroAlpha(blueObj.color);
            }

            foreach (UISprite yellowObj in YellowFill[count])
            {
                yellowObj.transform.parent = helpText;
                yellowObj.color = ZeroAlpha(yellowObj.color);
            }

            foreach (UISprite redB in RedBorder[count])
            {
                redB.transform.parent = helpText;
                redB.color = ZeroAlpha(redB.color);
            }

            foreach (UISprite blueB in BlueBorder[count])
            {
                blueB.transform.parent = helpText;
                blueB.color = ZeroAlpha(blueB.color);
            }

            foreach (UISprite yellowB in YellowBorder[count])
            {
                yellowB.transform.parent = helpText;
                yellowB.color = ZeroAlpha(yellowB.color);
            }

            /* Set position, size and initial color for bars */
            for (int i = 0; i < 10; i++)
            {
                // Bars are laid out in two rows of five. For example, i = 7 gives column 2 and row
                // 1, so x = OffsetX + 2·SpacingX and y = OffsetY + SpacingY. Blue then shifts up
                // by ColorOffset and yellow by twice that.
                Vector3 position = new Vector3(SkillStat_OffsetX + SkillStat_SpacingX * (i % 5), SkillStat_OffsetY + SkillStat_SpacingY * (i / 5), 0.0f);

                RedFill[count][i].transform.localPosition = position;
                RedBorder[count][i].transform.localPosition = position;
                position.y += SkillStat_ColorOffset;

                BlueFill[count][i].transform.localPosition = position;
                BlueBorder[count][i].transform.localPosition = position;
                position.y += SkillStat_ColorOffset;

                YellowFill[count][i].transform.localPosition = position;
                YellowBorder[count][i].transform.localPosition = position;

                // Zero scale keeps every bar collapsed until the first UpdateSkillStatBars for its
                // skill sets a size.
                RedFill[count][i].transform.localScale      = Vector3.zero;
                BlueFill[count][i].transform.localScale     = Vector3.zero;
                YellowFill[count][i].transform.localScale   = Vector3.zero;

                RedBorder[count][i].transform.localScale    = Vector3.zero;
                BlueBorder[count][i].transform.localScale   = Vector3.zero;
                YellowBorder[count][i].transform.localScale = Vector3.zero;
            }

            count ++;
        }

        /* Add default help */
        HelpTexts.Add(DebugUtils.FindChild(transform, "SkillDefaultText"));
    }

    /// <summary>
    /// Switches the visible panel to skillID. A change to a different, valid skill first snapshots
    /// its stats into TempValues and zeroes the alpha of all its parts, so Update fades them in
    /// again. Repeating the active skill, or passing an out-of-range ID, skips that reset. The ID
    /// is stored even when it is invalid, and UpdateHelp then refreshes the targets.
    /// </summary>
    public void ShowHelpFor(int skillID)
    {
        if (skillID != Active_Skill && 
            skillID < SkillHelp.instance.Num_Skill && skillID >= 0)
        {
            int red, blue, yellow;
            GetStatsValue(skillID, out red, out blue, out yellow);
            // The baseline equals the current stats, so the min in UpdateHelp leaves it as it is
            // and already-earned bars show at full size instead of popping.
            TempValues[skillID][0] = red;
            TempValues[skillID][1] = blue;
            TempValues[skillID][2] = yellow;


            /* Spin selected circle */
            SelectedCircleSpinAnimation[skillID].SpinFromTo(-180.0f, 0.0f);
            // Setting the blink to fade out from zero makes the first Update clamp it at zero and
            // flip it to fading in.
            SelectedCircleFadeIn = false;
            SelectedCircleFadeState = 0.0f;

            /* Initial fade value */
            SelectedCircles[skillID].color = ZeroAlpha(SelectedCircles[skillID].color);
            SkillNameTexts[skillID].color = ZeroAlpha(SkillNameTexts[skillID].color);
            DetailTexts[skillID].color = ZeroAlpha(DetailTexts[skillID].color);
            RedTexts[skillID].color = ZeroAlpha(RedTexts[skillID].color);
            BlueTexts[skillID].color = ZeroAlpha(BlueTexts[skillID].color);
            YellowTexts[skillID].color = ZeroAlpha(YellowTexts[skillID].color);
            for (int i = 0; i < 10; i++)
            {
                RedFill[skillID][i].color = ZeroAlpha(RedFill[skillID][i].color);
                BlueFill[skillID][i].color = ZeroAlpha(BlueFill[skillID][i].color);
                YellowFill[skillID][i].color = ZeroAlpha(YellowFill[skillID][i].color);
                RedBorder[skillID][i].color = ZeroAlpha(RedBorder[skillID][i].color);
                BlueBorder[skillID][i].color = ZeroAlpha(BlueBorder[skillID][i].color);
                YellowBorder[skillID][i].color = ZeroAlpha(YellowBorder[skillID][i].color);
            }
            SkillIcons[skillID].color = ZeroAlpha(SkillIcons[skillID].color);
        }
        Active_Skill = skillID;

        UpdateHelp();

        /* Enable the requested helptext and disable all the otherss */
        for (int i = 0; i < Num_Skill + 1; i++)
        {
            // Only the panel whose index equals Active_Skill stays active. With skillID equal to
            // Num_Skill that is the default panel; with any other out-of-range ID, no panel is
            // active.
            HelpTexts[i].gameObject.SetActive((Active_Skill == i));
            if (i < Num_Skill)
            {
                // Passes false only for the active skill's circle control and true for the others.
                SelectedCirclesControls[i].SetEnableForAll(Active_Skill != i);

                if (i != Active_Skill)
                {
                    // Non-active circles jump straight to InvisibleCircleColor with no fade.
                    SelectedCircles[i].color = InvisibleCircleColor;
                }
            }
        }
    }

	/// <summary>
	/// Reloads the active skill's cube counts as targets, and TempValues can only drop here. If red
	/// goes from 3 to 5, the baseline stays at 3 and bars 3 and 4 pop in. If red goes from 5 to 2,
	/// the baseline drops to 2 and bars 2 to 4 fade and shrink.
	/// </summary>
	public void UpdateHelp()
    {
        if (ActiveSkillIsValid())
        {
            /* Set target cube values */
            int red, blue, yellow;
            GetStatsValue(Active_Skill, out red, out blue, out yellow);
            TargetValues[Active_Skill][0] = red;
            TargetValues[Active_Skill][1] = blue;
            TargetValues[Active_Skill][2] = yellow;
            
            TempValues[Active_Skill][0] = Mathf.Min(TempValues[Active_Skill][0], red);
            TempValues[Active_Skill][1] = Mathf.Min(TempValues[Active_Skill][1], blue);
            TempValues[Active_Skill][2] = Mathf.Min(TempValues[Active_Skill][2], yellow);

        }
	}

    /// <summary>
    /// Writes the red, blue and yellow cube counts for index 0 to 3: packet burst, chainsaw, dash
    /// and heal, the same order as the panels in Start. Any other index leaves all three at zero.
    /// </summary>
    private void GetStatsValue(int index, out int red, out int blue, out int yellow)
    {
        // All three outs are zeroed first because the default branch assigns nothing, and C#
        // requires every out parameter to be set.
        blue    = 
        red     = 
        yellow  = 0;
        GameVariablesClass GameVariables = Globals.GameVariables;
        
        switch (index)
        {
            case 0:
                red = (int)GameVariables.PacketBurstRedCube;
                blue = (int)GameVariables.PacketBurstBlueCube;
                yellow = (int)GameVariables.PacketBurstYellowCube;
                break;
            case 1:
                red = (int)GameVariables.ChainSawRedCube;
                blue = (int)GameVariables.ChainSawBlueCube;
                yellow = (int)GameVariables.ChainSawYellowCube;
                break;
            case 2:
                red = (int)GameVariables.DashRedCube;
                blue = (int)GameVariables.DashBlueCube;
                yellow = (int)GameVariables.DashYellowCube;
                break;
            case 3:
                red = (int)GameVariables.HealRedCube;
                blue = (int)GameVariables.HealBlueCube;
                yellow = (int)GameVariables.HealYellowCube;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Guards every per-skill list access in Update and UpdateHelp. Num_Skill, the default panel's
    /// index, counts as invalid, so that panel has no animation.
    /// </summary>
    public bool ActiveSkillIsValid()
    {
        return (Active_Skill >= 0 && Active_Skill < Num_Skill);
    }


	// Update is called once per frame
	private void Update () {
        // Runs the fades for the active skill only. Parts of other skills keep whatever alpha they
        // had, and ShowHelpFor zeroes that before they are shown again.
        if (ActiveSkillIsValid())
        {
            /* Update color of stats */
            SelectedCircles[Active_Skill].color = IncreaseAlphaWithBlink(SelectedCircles[Active_Skill].color);
            SkillNameTexts[Active_Skill].color = IncreaseAlpha(SkillNameTexts[Active_Skill].color);
            DetailTexts[Active_Skill].color = IncreaseAlpha(DetailTexts[Active_Skill].color);
            RedTexts[Active_Skill].color = IncreaseAlpha(RedTexts[Active_Skill].color);
            BlueTexts[Active_Skill].color = IncreaseAlpha(BlueTexts[Active_Skill].color);
            YellowTexts[Active_Skill].color = IncreaseAlpha(YellowTexts[Active_Skill].color);

            UpdateSkillStatBars();

            /* Update Skill Icons */
            SkillIcons[Active_Skill].color = IncreaseAlpha(SkillIcons[Active_Skill].color);
        }
	}

    /// <summary>
    /// For each colour, bar i is lit while i is below the target. A lit bar fades toward full tint
    /// and alpha: at or above the baseline it grows along PopOutCurve, and below the baseline it is
    /// full size at once. Bars at or above the target fade out and shrink along PopInCurve. For
    /// example, with target 4 and baseline 2, bars 0 and 1 are full size, bars 2 and 3 pop, and
    /// bars 4 to 9 fade away.
    /// </summary>
    private void UpdateSkillStatBars()
    {
        for (int i = 0; i < 10; i++)
        {

            /* Red Bar */
            if (i < TargetValues[Active_Skill][0])
            {
                RedFill[Active_Skill][i].color = ColorIn(RedFill[Active_Skill][i].color);
                RedBorder[Active_Skill][i].color = ColorIn(RedBorder[Active_Skill][i].color);

                if (i >= TempValues[Active_Skill][0])
                {
                    // Scale is driven by this sprite's own alpha, so the pop ends when ColorIn has
                    // taken alpha to 1, which takes half a second from zero at rate 2.
                    RedFill[Active_Skill][i].transform.localScale = PopOutCurve(RedFill[Active_Skill][i].color.a) * SkillStat_FillSz;
                    RedBorder[Active_Skill][i].transform.localScale = PopOutCurve(RedBorder[Active_Skill][i].color.a) * SkillStat_BorderSz;
                }
                else
                {
                    RedFill[Active_Skill][i].transform.localScale = SkillStat_FillSz;
                    RedBorder[Active_Skill][i].transform.localScale = SkillStat_BorderSz;
                }
            }
            else
            {
                RedFill[Active_Skill][i].color = ColorOut(RedFill[Active_Skill][i].color);
                RedBorder[Active_Skill][i].color = ColorOut(RedBorder[Active_Skill][i].color);
                // Shrinking also follows alpha, from full size down to half size. At alpha 0 the
                // half-size bar is invisible.
                RedFill[Active_Skill][i].transform.localScale = PopInCurve(RedFill[Active_Skill][i].color.a) * SkillStat_FillSz;
                RedBorder[Active_Skill][i].transform.localScale = PopInCurve(RedBorder[Active_Skill][i].color.a) * SkillStat_BorderSz;
            }

            /* Blue Bar */
            if (i < TargetValues[Active_Skill][1])
            {
                BlueFill[Active_Skill][i].color = ColorIn(BlueFill[Active_Skill][i].color);
                BlueBorder[Active_Skill][i].color = ColorIn(BlueBorder[Active_Skill][i].color);

                if (i >= TempValues[Active_Skill][1])
                {
                    BlueFill[Active_Skill][i].transform.localScale = PopOutCurve(BlueFill[Active_Skill][i].color.a) * SkillStat_FillSz;
                    BlueBorder[Active_Skill][i].transform.localScale = PopOutCurve(BlueBorder[Active_Skill][i].color.a) * SkillStat_BorderSz;
                }
                else
                {
                    BlueFill[Active_Skill][i].transform.localScale = SkillStat_FillSz;
                    BlueBorder[Active_Skill][i].transform.localScale = SkillStat_BorderSz;
                }

            }
            else
            {
                BlueFill[Active_Skill][i].color = ColorOut(BlueFill[Active_Skill][i].color);
                BlueBorder[Active_Skill][i].color = ColorOut(BlueBorder[Active_Skill][i].color);
                BlueFill[Active_Skill][i].transform.localScale = PopInCurve(BlueFill[Active_Skill][i].color.a) * SkillStat_FillSz;
                BlueBorder[Active_Skill][i].transform.localScale = PopInCurve(BlueBorder[Active_Skill][i].color.a) * SkillStat_BorderSz;
            }

            /* Yellow Bar */
            if (i < TargetValues[Active_Skill][2])
            {
                YellowFill[Active_Skill][i].color = ColorIn(YellowFill[Active_Skill][i].color);
                YellowBorder[Active_Skill][i].color = ColorIn(YellowBorder[Active_Skill][i].color);
                if (i >= TempValues[Active_Skill][2])
                {
                    YellowFill[Active_Skill][i].transform.localScale = PopOutCurve(YellowFill[Active_Skill][i].color.a) * SkillStat_FillSz;
                    YellowBorder[Active_Skill][i].transform.localScale = PopOutCurve(YellowBorder[Active_Skill][i].color.a) * SkillStat_BorderSz;
                }
                else
                {
                    YellowFill[Active_Skill][i].transform.localScale = SkillStat_FillSz;
                    YellowBorder[Active_Skill][i].transform.localScale = SkillStat_BorderSz;
                }

            }
            else
            {
                YellowFill[Active_Skill][i].color = ColorOut(YellowFill[Active_Skill][i].color);
                YellowBorder[Active_Skill][i].color = ColorOut(YellowBorder[Active_Skill][i].color);
                YellowFill[Active_Skill][i].transform.localScale = PopInCurve(YellowFill[Active_Skill][i].color.a) * SkillStat_FillSz;
                YellowBorder[Active_Skill][i].transform.localScale = PopInCurve(YellowBorder[Active_Skill][i].color.a) * SkillStat_BorderSz;
            }
        }
    }

    /// <summary>
    /// Fades the circle in and makes it blink. The stored alpha still includes last frame's blink,
    /// so after adding the fade step it is clamped to 1 and then capped at LowCutoff, giving a base
    /// that rises to 0.5 and stays there. The blink state, moving 0.75 per second between 0 and
    /// LowCutoff, is then added back. Once faded in, alpha swings between 0.5 and 1.0, taking about
    /// two thirds of a second each way.
    /// </summary>
    private Color IncreaseAlphaWithBlink(Color c)
    {
        
        SkillHelp_FadeInRate = 1.5f;
        c.a += SkillHelp_FadeInRate * Time.deltaTime;

        if (c.a > 1.0f)
        {
            c.a = 1.0f;
        }

        /* Blink selected circle */
        c.a = (c.a > LowCutoff) ? LowCutoff : c.a;
        float SelectedCircleFadeRate = 0.75f;
        if (SelectedCircleFadeIn)
        {
            SelectedCircleFadeState += SelectedCircleFadeRate * Time.deltaTime;

            if (SelectedCircleFadeState > LowCutoff)
            {
                SelectedCircleFadeState = LowCutoff;
                SelectedCircleFadeIn = false;
            }
        }
        else
        {
            SelectedCircleFadeState -= SelectedCircleFadeRate * Time.deltaTime;
            if (SelectedCircleFadeState < 0.0f)
            {
                SelectedCircleFadeState = 0.0f;
                SelectedCircleFadeIn = true;
            }
        }
        c.a += SelectedCircleFadeState;

        return c;
    }

    /// <summary>
    /// Raises alpha by 1.5 per second, clamped at 1, so a part starting at zero is fully shown
    /// after about 0.67 s. Colour channels are left unchanged.
    /// </summary>
    private Color IncreaseAlpha(Color c)
    {
        SkillHelp_FadeInRate = 1.5f;
        c.a += SkillHelp_FadeInRate * Time.deltaTime;

        if (c.a > 1.0f)
        {
            c.a = 1.0f;
        }

        return c;
    }

    private Color ColorIn(Color c)
    {
        SkillStatBar_ColorInRate = 1.5f;
        SkillStatBar_AlphaInRate = 2.0f;

        // The chained assignment adds to blue first and copies that into green and red, so all
        // three channels become the old blue plus the step. From black, a bar reaches full white
        // tint in about 0.67 s and full alpha in 0.5 s.
        c.r = c.g = c.b += SkillStatBar_ColorInRate * Time.deltaTime;
        c.a += SkillStatBar_AlphaInRate * Time.deltaTime;

        c.r = BoundValue(c.r);
        c.g = BoundValue(c.g);
        c.b = BoundValue(c.b);
        c.a = BoundValue(c.a);

        return c;
    }

    private Color ColorOut(Color c)
    {
        SkillStatBar_ColorOutRate = 3.0f;
        SkillStatBar_AlphaOutRate = 2.0f;

        // The same chain, going downward: the channels fall toward black at 3 per second and alpha
        // at 2 per second, and BoundValue then clamps each to 0..1.
        c.r = c.g = c.b -= SkillStatBar_ColorOutRate * Time.deltaTime;
        c.a -= SkillStatBar_AlphaOutRate * Time.deltaTime;

        c.r = BoundValue(c.r);
        c.g = BoundValue(c.g);
        c.b = BoundValue(c.b);
        c.a = BoundValue(c.a);

        return c;
    }

    /// <summary>
    /// Clamps to the range 0 to 1. Values inside the range are returned unchanged.
    /// </summary>
    private float BoundValue(float value)
    {
        value = (value > 1.0f) ? 1.0f : value;
        value = (value < 0.0f) ? 0.0f : value;
        return value;
    }

    /// <summary>
    /// An inverted parabola over alpha. Alpha 0 gives −0.0125, which is practically zero; 0.625
    /// gives the 1.55 overshoot peak; and 1 gives 0.9875. So a bar grows past its full size and
    /// settles just under it.
    /// </summary>
    private float PopOutCurve(float x)
    {
        return -Mathf.Pow(2.0f * x - 1.25f, 2.0f) + 1.55f;
    }

    /// <summary>
    /// Linear, from 0.5 at alpha 0 to 1 at alpha 1, so a fading bar only shrinks to half size.
    /// </summary>
    private float PopInCurve(float x)
    {
        return (x / 2.0f) + 0.5f;
    }

    /// <summary>
    /// Returns a copy with alpha 0. Color is a struct, so the caller must assign the result back.
    /// </summary>
    private Color ZeroAlpha(Color c)
    {
        c.a = 0.0f;
        return c;
    }
}
