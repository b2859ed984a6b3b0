// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call.
// No rendering, no physics beyond the velocity step and the trigger calls, no parents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        /// <summary>
        /// Tag starts as null in this stub, whereas Unity gives every new object the tag
        /// "Untagged".
        /// </summary>
        public string tag;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Adds the object to the playing scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            Engine.Objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        private Vector3 up = Vector3.up;
        private Vector3 forward = new Vector3(0, 0, 1);

        public Vector3 right { get; private set; } = Vector3.right;

        /// <summary>
        /// The same as position, since nothing here has a parent.
        /// </summary>
        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            position = point + Turn(position - point, axis, angle);
            right = Turn(right, axis, angle);
            up = Turn(up, axis, angle);
            forward = Turn(forward, axis, angle);
        }

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position = position + right * translation.x + up * translation.y + forward * translation.z;
        }

        // Turns v by degrees about the axis through the origin (Rodrigues' formula).
        private static Vector3 Turn(Vector3 v, Vector3 axis, float degrees)
        {
            double a = degrees * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
            double length = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            double kx = axis.x / length, ky = axis.y / length, kz = axis.z / length;
            double along = (kx * v.x + ky * v.y + kz * v.z) * (1 - c);
            return new Vector3(
                (float)(v.x * c + (ky * v.z - kz * v.y) * s + kx * along),
                (float)(v.y * c + (kz * v.x - kx * v.z) * s + ky * along),
                (float)(v.z * c + (kx * v.y - ky * v.x) * s + kz * along));
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color red => new Color(1, 0, 0, 1);

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Velocity is only added to position each frame, with no gravity, whereas Unity applies
        /// gravity to a rigidbody by default.
        /// </summary>
        public Vector3 velocity;
    }

    public class Camera : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class MeshRenderer : Component
    {
        /// <summary>
        /// A plain field here, whereas Unity's material getter hands back a copy owned by this
        /// renderer.
        /// </summary>
        public Material material;
    }

    /// <summary>
    /// A blank placeholder that carries only a name.
    /// </summary>
    public class Material
    {
        public string name;
    }

    /// <summary>
    /// A blank placeholder that carries only a name.
    /// </summary>
    public class Sprite
    {
        public string name;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Ints by key, kept in a plain text file of "key=value" lines.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string path = "playerprefs.txt";
        private static Dictionary<string, int> values;

        /// <summary>
        /// The file the ints are kept in; setting it reads that file afresh.
        /// </summary>
        public static string Path
        {
            get { return path; }
            set { path = value; values = null; }
        }

        public static IReadOnlyDictionary<string, int> All => Values;

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(path))
                    {
                        foreach (var line in File.ReadAllLines(path))
                        {
                            var pair = line.Split('=');
                            values[pair[0]] = int.Parse(pair[1]);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Every SetInt rewrites the whole file at once, whereas Unity keeps values in memory
            // until PlayerPrefs.Save or quitting.
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Random
    {
        private static readonly System.Random source = new System.Random();

        public static float Range(float min, float max)
        {
            // NextDouble stays below 1, so max is never returned, whereas Unity's float Range can
            // return max.
            return min + (float)source.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button)
        {
            // Only the left button can read as pressed here, while Unity reports the right and
            // middle buttons too.
            return button == 0 && Engine.mouseDown;
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
    }
}
