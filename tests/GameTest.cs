using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty PlayerPrefs and fresh contexts, loads the player's scenes and gives
/// input through the player's commands.
/// </summary>
public abstract class GameTest
{
    static bool registered;
    protected readonly Player Player = new Player();

    protected GameTest()
    {
        if (!registered) Scenes.Register();
        registered = true;
        PlayerPrefs.DeleteAll();
        GameContext.DestroyContext();
        GameData.Destroy();
        ActionManager.DestroyActionManager();
        Time.timeScale = 1;
        UnityEngine.Random.seed = 1;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Debug.Lines.Clear();
        AudioSource.Played.Clear();
    }

    protected void Load(string scene)
    {
        Engine.LoadScene(scene);
        Player.Frames(1);
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands) Player.Run(command);
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return (T)UnityEngine.Object.FindSceneObjectsOfType(typeof(T)).FirstOrDefault();
    }

    protected static bool Logged(string text)
    {
        return Debug.Lines.Any(line => line.Contains(text));
    }

    protected static BikeControl Bike { get { return GameContext.Current.Bike; } }

    /// <summary>An obstacle from the game's own cache, placed in the bike's lane ahead of it.</summary>
    protected static Transform Ahead(ObstacleType type, float distance)
    {
        Transform obstacle = GameContext.Current.ObstaclesCache.GetObject((int)type);
        obstacle.position = Bike.body.position + new Vector3(0, 0, distance);
        return obstacle;
    }

    /// <summary>Moves the bike's collider far below, so that the bike rides through everything.</summary>
    protected static void Ghost()
    {
        Bike.GetComponent<BoxCollider>().center = new Vector3(0, -1000, 0);
    }

    /// <summary>A seed that makes the next Random.Range(0, 3) give the roll.</summary>
    protected static void SeedRoll(int roll)
    {
        int seed = 0;
        while (new System.Random(seed).Next(0, 3) != roll) seed++;
        UnityEngine.Random.seed = seed;
    }
}
