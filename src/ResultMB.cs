/*
 * Keeps a result battery's hp, def, move and level as plain values set from outside. It shows or
 * hides the battery by switching its UISprite and BoxCollider together. Start caches both
 * components, so SetColor, Show and Hide need Start to have run first.
 */
using UnityEngine;

public class ResultMB : MonoBehaviour
{
    // num of hp, def, move
    int Hp, Def, Move;

    // Total levels
    int Lv;

    // My colour.. no they should be grey
    MicroBattery.MicroBatteryColour Col;

    UISprite MySprite;
    BoxCollider MyCollider;

	
    void Start()
    {
        MySprite = transform.GetComponent<UISprite>();
        DebugUtils.Assert(MySprite != null, "Cannot find UISprite");

        MyCollider = transform.GetComponent<BoxCollider>();
        DebugUtils.Assert(MyCollider != null, "Cannot find BoxCollider");
    }
	
	void Update()
    {
	
	}

    public void SetColor(MicroBattery.MicroBatteryColour color)
    {
        Col = color;

        // The sprite tier comes from Hp + Def + Move, not from Lv, so set the stats before the
        // colour.
        MySprite.spriteName = MicroBattery.MBColorToMBSpriteName(color, Hp + Def + Move);
    }

    public void Show()
    {
        MyCollider.enabled = true;
        MySprite.enabled = true;
    }

    public void Hide()
    {
        MyCollider.enabled = false;
        MySprite.enabled = false;
    }

    public int GetHp() { return Hp; }
    public int GetDef() { return Def; }
    public int GetMove() { return Move; }
    public int GetLv() { return Lv; }
    public MicroBattery.MicroBatteryColour GetColor() { return Col; }

    public void SetHp(int stat) { Hp = stat; }
    public void SetDef(int stat) { Def = stat; }
    public void SetMove(int stat) { Move = stat; }
    public void SetLv(int stat) { Lv = stat; }
}
