// Stand-in for Unity's small services (Time, WaitForSeconds, Debug, Application, PlayerPrefs) and
// assets (Sprite, AudioClip, AudioSource). There is no renderer, audio device or scene file here:
// what would be drawn, played or loaded is printed instead.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => 1f / Frames.Rate;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);

        /// <summary>Draws nothing: there is no renderer.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        /// <summary>Records and prints the level's name; no scenes are written.</summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Console.WriteLine("LoadLevel: " + name);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>Prints what it plays: there is no audio device.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("Play: " + clip.name + " at " + position);
    }
}
