/*
 * Watches for the letters F, U, Z, E typed in order to set the static HacksOn, after which
 * function and keypad keys run debug actions: clearing enemies, toggling static flags read
 * elsewhere, saving, loading, switching levels, moving the player to a neighbouring room and
 * granting batteries. State lives in static fields so other scripts can read it without a
 * reference to this component.
 */
using UnityEngine;

public class Hacks : MonoBehaviour {

	public static bool AnimationBlendOn = true;
	public static bool KeepDoorsOpen;
	public static bool GodMode;
	public static bool HacksOn;

	private int hackCounter;

	// Use this for initialization
	void Start () {	
	}

	// Update is called once per frame
	void Update () 
	{
		// Any key other than the next expected letter resets the counter to 0, so the letters must
		// be pressed consecutively; once set, HacksOn is never cleared here.
		if(Input.anyKeyDown)
		{
			if(Input.GetKeyDown(KeyCode.F) && hackCounter == 0)
				hackCounter ++;
			else if(Input.GetKeyDown(KeyCode.U) && hackCounter == 1)
				hackCounter ++;
			else if(Input.GetKeyDown(KeyCode.Z) && hackCounter == 2)
				hackCounter ++;
			else if(Input.GetKeyDown(KeyCode.E) && hackCounter == 3)
				HacksOn = true;
			else
				hackCounter = 0;
		}

		// Every shortcut below is ignored until the sequence has been typed.
		if(HacksOn == false)
		{
			return;
		}
		if (Input.GetKeyDown (KeyCode.F12)) {
			KillStuffsAndStopWaves();
		}

		if (Input.GetKeyDown (KeyCode.F11)) {
			KeepDoorsOpen = true;
		}

		if (Input.GetKeyDown (KeyCode.F10)) {
			GodMode = !GodMode;
		}
		if (Input.GetKeyDown (KeyCode.F1)) {
			// Save is called before changing level, except when leaving the StartMenu scene.
			if(Application.loadedLevelName != "StartMenu")
				SaveLoadGame.GetInstance().Save();
			Application.LoadLevel("TutorialLevel");
		}
		if (Input.GetKeyDown (KeyCode.F2)) {
			if(Application.loadedLevelName != "StartMenu")
				SaveLoadGame.GetInstance().Save();
			Application.LoadLevel("TesterWorld");
		}
		if (Input.GetKeyDown (KeyCode.F3)) {
			if(Application.loadedLevelName != "StartMenu")
				SaveLoadGame.GetInstance().Save();
			Application.LoadLevel("Level3");

		}
		// Keypad 4, 2, 6 and 8 clear enemies, then shift the player 90 units along -x, -z, +x or
		// +z and call EnterNewRoom; a player at x = 10 ends at x = -80.
		if (Input.GetKeyDown (KeyCode.Keypad4)) {
			KillStuffsAndStopWaves();
			Vector3 pos = new Vector3();
			pos = Globals.PlayerObject.transform.position;
			pos.x -= 90;
			Globals.PlayerObject.transform.position = pos;
			RoomSpawnTrigger.EnterNewRoom();
		}
		if (Input.GetKeyDown (KeyCode.Keypad2)) {
			KillStuffsAndStopWaves();
			Vector3 pos = new Vector3();
			pos = Globals.PlayerObject.transform.position;
			pos.z -= 90;
			Globals.PlayerObject.transform.position = pos;
			RoomSpawnTrigger.EnterNewRoom();
		}
		if (Input.GetKeyDown (KeyCode.Keypad6)) {
			KillStuffsAndStopWaves();
			Vector3 pos = new Vector3();
			pos = Globals.PlayerObject.transform.position;
			pos.x += 90;
			Globals.PlayerObject.transform.position = pos;
			RoomSpawnTrigger.EnterNewRoom();
		}
		if (Input.GetKeyDown (KeyCode.Keypad8)) {
			KillStuffsAndStopWaves();
			Vector3 pos = new Vector3();
			pos = Globals.PlayerObject.transform.position;
			pos.z += 90;
			Globals.PlayerObject.transform.position = pos;
			RoomSpawnTrigger.EnterNewRoom();
		}
		if (Input.GetKeyDown (KeyCode.Keypad7)) {
			// Flips a static flag read by SaveLoadGame; it is not saved or reset here.
			SaveLoadGame.LoadCheatData = !SaveLoadGame.LoadCheatData;
		}
		if(Input.GetKeyDown(KeyCode.Keypad9))
		{
			SkillUI.instance.ToggleSkillUI();
		}
		if(Input.GetKeyDown("f7"))
		{
			SaveLoadGame.GetInstance().Save();
		}
		if(Input.GetKeyDown("f8"))
		{
			SaveLoadGame.GetInstance().Load();
		}
		if(Input.GetKeyDown("f4"))
		{
			// F4 grants nine batteries, three per colour, with the stat types listed.
			InventorySystem.instance.AddToInventory(MicroBattery.MicroBatteryColour.RED, MicroBattery.MicroBatteryStatsType.HP);
			InventorySystem.instance.AddToInventory(MicroBattery.MicroBatteryColour.RED, MicroBattery.MicroBatteryStatsType.HP);
			InventorySystem.instance.AddToInventory(MicroBattery.MicroBatteryColour.RED, MicroBattery.MicroBatteryStatsType.MOVE_SPD);
			
			InventorySystem.instance.AddToInventory(MicroBattery.MicroBatteryColour.BLUE, MicroBattery.MicroBatteryStatsType.MOVE_SPD);
			InventorySystem.instance.AddToInventory(MicroBattery.MicroBatteryColour.BLUE, MicroBattery.MicroBatteryStatsType.MOVE_SPD);
			InventorySystem.instance.AddToInventory(MicroBattery.MicroBatteryColour.BLUE, MicroBattery.MicroBatteryStatsType.DEF);
			
			InventorySystem.instance.AddToInventory(MicroBattery.MicroBatteryColour.YELLOW, MicroBattery.MicroBatteryStatsType.DEF);
			InventorySystem.instance.AddToInventory(MicroBattery.MicroBatteryColour.YELLOW, MicroBattery.MicroBatteryStatsType.DEF);
			InventorySystem.instance.AddToInventory(MicroBattery.MicroBatteryColour.YELLOW, MicroBattery.MicroBatteryStatsType.HP);
		}
	}

	public static void KillStuffsAndStopWaves()
	{
		Globals.KillAllEnemies();
		// Setting the killed count to the spawned count makes the two Spawner counters equal, as
		// if every spawned monster had been killed.
		Spawner.instance.Num_MonsterKilled = Spawner.instance.Num_MonsterSpawned;

	}


}
