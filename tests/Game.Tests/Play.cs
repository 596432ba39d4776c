using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// Starts a level through the start program's level builder and drives it with its commands.
/// Static game state is set back to its start-of-process values first, since every test shares
/// one process.
/// </summary>
static class Play
{
    public static readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId);

    public static void Level(string name)
    {
        Time.timeScale = 1;
        Globals.IsGamePaused = false;
        Globals.StopDeathScreens = false;
        Globals.InGame = true;
        Hacks.HacksOn = Hacks.GodMode = Hacks.KeepDoorsOpen = false;
        GlobalJumpFunction.dir = CameraScript.CameraDirection.NONE;
        typeof(CameraTrigger).GetField("inside", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        WASDController.speed = 120;
        WASDController.SpeedModifier = WASDController.SpeedModifierForSlow = WASDController.SpeedModifierForMsgPrompt = 1;
        SaveLoadGame.LoadCheatData = false;
        Application.persistentDataPath = SaveFolder;
        if (Directory.Exists(SaveFolder)) Directory.Delete(SaveFolder, true);
        Driver.ReleaseAllKeys();
        Driver.QuitRequested = false;
        Driver.Output = null;
        Levels.Install();
        Driver.LoadLevel(name);
        Driver.Lines.Clear();
        Driver.Errors.Clear();
        Driver.Frame();
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Commands.Run(c);
    }

    public static GameObject Find(string path) { return Commands.Find(path); }

    public static T Get<T>(string path) where T : Component { return Find(path).GetComponent<T>(); }

    public static bool Said(string text) { return Driver.Lines.Any(l => l.Contains(text)); }

    /// <summary>Puts the player at a point, as if it had walked there.</summary>
    public static void Teleport(float x, float z) { Globals.PlayerObject.transform.position = new Vector3(x, 1, z); }
}
