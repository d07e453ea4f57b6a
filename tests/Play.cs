using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in's scene is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the start's level scene for the tests.</summary>
static class Play
{
    /// <summary>The start's scene, before its first frame; returns the crawler.</summary>
    public static EnemyE12 Scene()
    {
        Level.Build();
        return Level.Find("EnemyE12").GetComponent<EnemyE12>();
    }

    public static void Wait(float seconds) => Frames.Run((int)Math.Round(seconds * Frames.Rate));

    public static T Get<T>(string name) => Level.Find(name).GetComponent<T>();

    public static int Points => PersistentSingleton<GameManager>.Instance.Points;

    /// <summary>Puts the named object on the crawler for a frame.</summary>
    public static void Touch(string name)
    {
        Level.Find(name).transform.position = Level.Find("EnemyE12").transform.position;
        Frames.Run(1);
    }

    /// <summary>What the action prints.</summary>
    public static string Said(Action act)
    {
        var was = Console.Out;
        var said = new StringWriter();
        Console.SetOut(said);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(was);
        }
        return said.ToString();
    }

    /// <summary>For each part of the screen: its object is active and its Image or Text enabled.</summary>
    public static bool[] Parts(string screen) => Object.FindObjectsOfType<Transform>(true)
        .Where(t => t.parent != null && t.parent.name == screen)
        .Select(t => t.gameObject.activeSelf && (t.GetComponent<Behaviour>() == null || t.GetComponent<Behaviour>().enabled))
        .ToArray();
}
