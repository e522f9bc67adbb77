// Stand-in for the Unity engine, with only what the scripts and the example call. It renders
// nothing and runs no physics: forces and torques only add onto a Rigidbody's velocities, and a
// Transform does no parent-child maths. Whoever plays the engine sends the messages (Start,
// Update, ...) with GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public class Object
    {
        public static T FindObjectOfType<T>() where T : Object
        {
            // Unlike Unity, which skips inactive objects here, this also returns components on
            // objects switched off with SetActive(false).
            return GameObject.scene.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Object => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Calls the named method, private or not, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A name that no component has does nothing here; Unity's default option reports an
            // error.
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Object => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs up to the first wait at once, then goes on in the background after each
        /// WaitForSeconds.
        /// </summary>
        public async void StartCoroutine(IEnumerator routine)
        {
            // Yields other than WaitForSeconds do not wait a frame, and after the first wait the
            // rest runs on a thread-pool thread, not the main thread as in Unity.
            while (routine.MoveNext())
            {
                if (routine.Current is WaitForSeconds wait)
                {
                    await Task.Delay(TimeSpan.FromSeconds(wait.seconds));
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

        /// <summary>
        /// The local forward axis, rotated by x, then y degrees.
        /// </summary>
        public Vector3 forward
        {
            get
            {
                double r = Math.PI / 180, x = eulerAngles.x * r, y = eulerAngles.y * r;
                return new Vector3((float)(Math.Cos(x) * Math.Sin(y)), (float)-Math.Sin(x), (float)(Math.Cos(x) * Math.Cos(y)));
            }
        }

        public void SetParent(Transform parent) => parent.children.Add(this);
        public Transform GetChild(int index) => children[index];
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public void MovePosition(Vector3 target) => position = target;
        public void AddForce(Vector3 force) => velocity += force;
        public void AddTorque(Vector3 torque) => angularVelocity += torque;
    }

    public class Camera : Component
    {
        /// <summary>
        /// Returns the first Camera in the scene whatever its tag; Unity requires the MainCamera
        /// tag.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
    }

    public class Collision
    {
    }

    public static class Input
    {
        public static Vector3 acceleration;
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process; Unity saves them to disk.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static int active;

        /// <summary>
        /// Empties the scene; whoever plays the engine builds the new scene's objects.
        /// </summary>
        public static void LoadScene(int buildIndex)
        {
            // Takes effect at once and destroys nothing; Unity finishes a load on the next frame.
            GameObject.scene.Clear();
            active = buildIndex;
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = active };
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
        public ClickEvent onClick = new ClickEvent();

        public class ClickEvent
        {
            Action listeners;

            public void AddListener(Action listener) => listeners += listener;
            public void Invoke() => listeners?.Invoke();
        }
    }
}

namespace UnityEngine.Networking
{
}

namespace UnityEngine.Networking.NetworkSystem
{
}

namespace UnityEngine.Experimental.Networking.PlayerConnection
{
}
