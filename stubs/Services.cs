// Stand-in for the Unity engine's static services: Time, Random, Debug, Screen, PlayerPrefs,
// Physics, Input (set by the host or a test), GUI and Gizmos (nothing is drawn: no renderer), and
// the editor attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get { return Engine.frameLength * timeScale; } }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) { generator = new System.Random(seed); }
        // max is left out.
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        // Pauses only in the editor; there is none here.
        public static void Break() { }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    // Ints kept in PlayerPrefs.txt in the working folder, a "key=value" line each, so saved progress
    // outlives a run.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FileName)
                        ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        static void Save() { File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value)); }
    }

    public static class Physics
    {
        // The colliders of active scene objects whose position lies in the sphere.
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Engine.objects.Where(o => o.activeInHierarchy && (o.transform.position - position).magnitude <= radius)
                .Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
        }
    }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // The mouse and touches as the host or a test sets them; a button press is "down" in the first
    // frame it is held and "up" in the first frame after it is let go.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        static bool mouseHeldLastFrame;
        public static Touch[] touches = new Touch[0];

        public static bool GetMouseButton(int button) { return mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return mouseHeld && !mouseHeldLastFrame; }
        public static bool GetMouseButtonUp(int button) { return !mouseHeld && mouseHeldLastFrame; }
        internal static void EndFrame() { mouseHeldLastFrame = mouseHeld; }
    }

    public enum ScaleMode { ScaleToFit }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode) { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public class HideInInspector : Attribute { }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }
}
