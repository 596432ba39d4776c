/*
 * Holds a micro battery's colour and per-stat counts, and derives its level and sprite name from
 * them. Each SetupMicroBattery overload resets the scale and rebuilds Stats with one entry per
 * stat type. It then sets the UISprite name from colour and level, so a UISprite must sit on the
 * same object. Level comes from the sum of all stats through GetLvFromNumStats, and sprite names
 * join the colour word, "_MC_Tier_" and that level. Static helpers map colours to names and create
 * bare battery objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class MicroBattery : MonoBehaviour
{
    //hp, def, movspd
    public enum MicroBatteryStatsType
    {
        HP,
        DEF,
        MOVE_SPD,

       // how many stats? number of enum index
        NUM_OF_STAT,
    };

	public enum MicroBatteryColour
	{
	    RED,
	    BLUE,
	    YELLOW,
	};

    public int myindex;

    public MicroBatteryColour ColourType = MicroBatteryColour.RED;
    public List<int> Stats = new List<int>();

    void Restart()
    {
    }

	/// <summary>
	/// Shared by every battery. Each Start takes the current value as myindex and then increments
	/// it, so indices follow the order in which Start runs.
	/// </summary>
	public static int indexer= 0;

    void Start()
    {
        myindex = indexer;
        indexer++;
        float newSize = 0.9f;
        transform.localScale = new Vector3(newSize, newSize, 1);
    }

    void InitBattery(MicroBatteryColour c)
    {
        ColourType = c;
    }

    public void SetupMicroBattery(MicroBatteryColour color, MicroBatteryStatsType stat)
    {
        ColourType = color;
        
        UISprite my_sprite = transform.GetComponent<UISprite>();
        DebugUtils.Assert(my_sprite != null, "Cant find UISprite component");
        

        float newSize = 0.9f;
        transform.localScale = new Vector3(newSize, newSize, 1);
        
        Stats.Clear();
        for (int i = 0; i < (int)MicroBatteryStatsType.NUM_OF_STAT; ++i)
            Stats.Add(0);
        // A battery set up this way starts with a single point in the chosen stat, which gives
        // level 1.
        Stats[(int)stat] += 1;
        

        my_sprite.spriteName = GetMBSpriteName();
    }

    public void SetupMicroBattery(MicroBatteryColour color, int hp, int def, int move)
    {
        ColourType = color;

        UISprite mySprite = transform.GetComponent<UISprite>();
        DebugUtils.Assert(mySprite != null, "Cant find UISprite component");

        float newSize = 0.9f;
        transform.localScale = new Vector3(newSize, newSize, 1);

        Stats.Clear();
        for (int i = 0; i < (int)MicroBatteryStatsType.NUM_OF_STAT; ++i)
            Stats.Add(0);

        Stats[(int)MicroBatteryStatsType.HP] = hp;
        Stats[(int)MicroBatteryStatsType.DEF] = def;
        Stats[(int)MicroBatteryStatsType.MOVE_SPD] = move;

        mySprite.spriteName = GetMBSpriteName();
    }

    /// <summary>
    /// Merges two batteries. The result takes lhs's colour and the element-wise sum of both stat
    /// lists, so each input needs at least NUM_OF_STAT entries. For example, stats 1,0,0 and 0,1,0
    /// give 1,1,0, which is level 2.
    /// </summary>
    public void SetupMicroBattery(MicroBattery lhs, MicroBattery rhs)
    {
        ColourType = lhs.ColourType;

        UISprite mySprite = transform.GetComponent<UISprite>();
        DebugUtils.Assert(mySprite != null, "Cant find UISprite component");


        float newSize = 0.9f;
        transform.localScale = new Vector3(newSize, newSize, 1);

        Stats.Clear();
        for (int i = 0; i < (int)MicroBatteryStatsType.NUM_OF_STAT; ++i)
            Stats.Add(lhs.Stats[i]+rhs.Stats[i]);

        mySprite.spriteName =  GetMBSpriteName();
    }

    public static string ColorFromMBColor(MicroBatteryColour color)
    {
        string this_colour = "Invalid";
        if (color == MicroBatteryColour.RED)
            this_colour = "Red";
        else if (color == MicroBatteryColour.BLUE)
            this_colour = "Blue";
        else if (color == MicroBatteryColour.YELLOW)
            this_colour = "Yellow";

        // A value outside the three colours leaves "Invalid". The assert reports it, and it is
        // still returned.
        DebugUtils.Assert(this_colour != "Invalid", "Invalid ColourType");

        return this_colour;
    }

    public static string MBColorToColorCube(MicroBatteryColour color)
    {
        return ColorFromMBColor(color) + "Cube";
    }

    public static string MBColorToMBSpriteName(MicroBatteryColour color, int num_stat)
    {
        string ret = ColorFromMBColor(color);
        ret += "_MC_Tier_" + GetLvFromNumStats(num_stat);
        return ret;
    }

    public string GetMBSpriteName()
    {
        string ret = ColorFromMBColor(ColourType);
        ret += "_MC_Tier_" + GetLevel();
        return ret;
    }

    public static MicroBattery GenerateMicroBattery(MicroBatteryColour c)
    {
        // Only the colour is set here. Stats stays empty, so GetStat and GetLevel need a
        // SetupMicroBattery call first.
        MicroBattery mb = new GameObject("MicroBattery").AddComponent<MicroBattery>();

        mb.InitBattery(c);

        return mb;
    }

    public static MicroBattery GenerateMicroBattery()
    {
        return GenerateMicroBattery(MicroBatteryColour.RED);
    }

    public MicroBatteryColour GetColor()
    {
        return this.ColourType;
    }

    public int GetStat(MicroBatteryStatsType statType)
    {
        return Stats[(int)statType];
    }

    /// <summary>
    /// Sums the first NUM_OF_STAT stats. For example, 2,1,1 totals 4, which gives level 3.
    /// </summary>
    public int GetLevel()
    {
        int Num_Of_Stat = 0;
        for (int i = 0; i < (int)MicroBatteryStatsType.NUM_OF_STAT; ++i)
            Num_Of_Stat += Stats[i];

        return GetLvFromNumStats(Num_Of_Stat);
    }


    // Counts how many times num_stat can be halved before it becomes 0
    public static int GetLvFromNumStats(int num_stat)
    {
        int ret = 0;
        // This is the bit length of num_stat: 1 gives 1, 2 or 3 give 2, and 4 to 7 give 3. Zero or
        // a negative value gives 0.
        while (num_stat > 0)
        {
            ret += 1;
            num_stat = num_stat / 2;
        }
        return ret;
    }

}
