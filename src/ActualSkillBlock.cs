using System.Collections.Generic;

/// <summary>
/// BLOCK: holds its slot in the skill arrays and its cube counts; nothing in the game says what
/// blocking does, so it spawns nothing.
/// </summary>
public class ActualSkillBlock : SkillBase
{
	public ActualSkillBlock()
	{
		name = "Block";
		SpawnerName = "nil";
		mySkillID = SkillID.BLOCK;
		skillCooldownTiming = new List<float>();

		skillCooldownTiming.Add(5.0f);

		limitSkillComboCounter = skillCooldownTiming.Count - 1;

		offlineTiming = 1.0f;
		offlineTimingCooldown = 0.0f;
	}

	public override void recalculateSkillBonuses(int red, int blue, int yellow)
	{
		Globals.GameVariables.BlockRedCube = red;
		Globals.GameVariables.BlockBlueCube = blue;
		Globals.GameVariables.BlockYellowCube = yellow;

		skillCooldownModifier = (5.0f - yellow / 2.0f) / 5.0f;
	}
}
