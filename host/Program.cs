using System;
using UnityEngine.StandIn;

/// <summary>
/// Starts the game: builds the named level (StartMenu when none is given), then runs the commands
/// read from standard input on the frame loop.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Levels.Install();
        Driver.LoadLevel(args.Length > 0 ? args[0] : "StartMenu");
        Driver.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!Commands.Run(line)) break;
        return 0;
    }
}
