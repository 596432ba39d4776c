using UnityEngine;

// an enum list which tells enemy type
public enum ENEMYTYPE 
{
    /// <summary>
    /// Explicit values keep the numbering stable if entries are reordered.
    /// </summary>
    UNDEFINED = 0,
    SHOOTER = 1,
    SHIELDER = 2,
    CHARGER =3,
    SUMMONEER =4,
    BOOMER=5,
    CRYSTAL =6,
}

// an enum list which tells flash-in trigger type
public enum FlashInTriggerType
{
    /// <summary>
    /// Explicit values keep serialized settings stable.
    /// </summary>
    RoomClear =0,
    Wave1 =1,
}
