using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game at its splash screen and runs the commands from the file named as the
/// argument, or from standard input. Options: --platform NAME, --seed N, --prefs FILE.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        TextReader input = Console.In;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i]);
            else if (args[i] == "--seed") UnityEngine.Random.seed = int.Parse(args[++i]);
            else if (args[i] == "--prefs") PlayerPrefs.File = args[++i];
            else input = File.OpenText(args[i]);
        }
        PlayerPrefs.Load();
        Scenes.Register();
        Engine.LoadScene("SplashScene");
        Player player = new Player();
        string line;
        while ((line = input.ReadLine()) != null && player.Run(line)) { }
        PlayerPrefs.Save();
    }
}
