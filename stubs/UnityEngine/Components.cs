// A plain stand-in for the Unity engine's values, input, physics, rendering, audio, UI, scenes
// and video, written from what the scripts call. No physics is simulated and nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({this.x:F2}, {this.y:F2}, {this.z:F2})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color blue => new Color(0, 0, 1, 1);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        // Set by the host's part.
        public static float deltaTime = 0.02f;
    }

    // The host's part sets the axes, the keys held, and the buttons pressed this frame.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();
        public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        public static bool GetKey(string name) => keys.Contains(name);

        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);

        public static bool GetMouseButtonDown(int button) => mouseButtonsDown.Contains(button);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message ?? "Null");

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    [Flags]
    public enum RigidbodyConstraints2D { FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public RigidbodyType2D bodyType;
        public RigidbodyConstraints2D constraints;
        public Vector3 totalForce;

        /// <summary>
        /// AddForce here only adds to totalForce and nothing moves the body; in Unity the physics
        /// step turns the force into motion.
        /// </summary>
        public void AddForce(Vector3 force) => this.totalForce += force;
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public Transform transform;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public bool flipX;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => this.parameters[name] = value;

        public void SetFloat(string name, float value) => this.parameters[name] = value;

        public bool GetBool(string name) => (bool)this.parameters[name];

        public float GetFloat(string name) => (float)this.parameters[name];
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public bool mute;
        public bool isPlaying;

        public void Play() => this.isPlaying = true;

        /// <summary>
        /// The delay is ignored and the source counts as playing at once, unlike Unity, which
        /// starts it after the given seconds.
        /// </summary>
        public void PlayDelayed(float delay) => this.isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public Color color;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene activeScene;

        public static Scene GetActiveScene() => activeScene;

        // No scene file is read: the active scene changes and every object not kept is destroyed.
        public static void LoadScene(string sceneName)
        {
            // The load happens at once, inside the calling frame; Unity's LoadScene completes it
            // on the next frame.
            activeScene.name = sceneName;
            foreach (GameObject go in GameObject.live.ToArray())
                if (!go.kept && go.transform.parent == null)
                    Object.Destroy(go);
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        // Set by the host's part as the video plays.
        public double time;
    }
}

namespace UnityEngine.Audio
{
    // Only imported by the scripts.
    public class AudioMixer : Object
    {
    }
}
