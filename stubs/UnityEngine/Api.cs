// Stand-in for the Unity engine (see Engine.cs): values, services and components that the
// scripts call. Nothing is drawn or heard; a sound prints a line.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    // A turn about z only, in radians.
    public struct Quaternion
    {
        public float angleZ;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static readonly System.Random random = new();

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * random.Next(1_000_001) / 1_000_000f;

        // The max left out; with min above max, max+1 to min.
        public static int Range(int minInclusive, int maxExclusive) => minInclusive <= maxExclusive
            ? random.Next(minInclusive, maxExclusive)
            : random.Next(maxExclusive + 1, minInclusive + 1);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Every frame is a fixed 1/60 second times timeScale here, whereas in Unity deltaTime is
        /// the measured length of each frame.
        /// </summary>
        public static float deltaTime => Engine.FrameTime * timeScale;
    }

    public enum KeyCode { W, A, S, D, Space, Escape }

    public static class Input
    {
        static HashSet<KeyCode> now = new(), before = new();

        internal static void NextFrame(IEnumerable<KeyCode> held)
        {
            before = now;
            now = new HashSet<KeyCode>(held);
        }

        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !now.Contains(key) && before.Contains(key);

        /// <summary>
        /// Here the axis jumps straight to -1, 0 or 1, and any name but Horizontal reads W and S.
        /// Unity's GetAxis eases toward the keys and throws on an axis name it doesn't know.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal"
            ? Held(KeyCode.D) - Held(KeyCode.A)
            : Held(KeyCode.W) - Held(KeyCode.S);

        static float Held(KeyCode key) => now.Contains(key) ? 1 : 0;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this process, while Unity saves PlayerPrefs between runs.
        /// </summary>
        static readonly Dictionary<string, int> values = new();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.scene;
        public static void LoadLevel(int index) => Engine.pendingScene = index;
        public static void Quit() => Engine.Quit = true;
    }

    // A running coroutine, for StopCoroutine.
    public class Coroutine
    {
        internal readonly IEnumerator routine;
        internal Coroutine(IEnumerator routine) => this.routine = routine;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public bool enabled = true;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> floats = new();
        readonly Dictionary<string, bool> bools = new();
        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetBool(string name, bool value) => bools[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission;
    }

    // Plays for clipLength real seconds.
    public class AudioSource : Component
    {
        public bool mute;
        public float clipLength = 1;
        double playingUntil;
        public bool isPlaying => Engine.realTime < playingUntil;

        public void Play()
        {
            playingUntil = Engine.realTime + clipLength;
            Console.WriteLine($"sound: {gameObject.name}");
        }
    }

    // A box trigger: size times the object's scale, centred on its position.
    public class Collider2D : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    // A 3D trigger, apart from the 2D ones; the game being flat, tested on x and y.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
    }
}
