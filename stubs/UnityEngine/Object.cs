// A plain stand-in for the Unity engine's object model, written from what the scripts call:
// objects, components, the hierarchy, messages and the frame. Not Unity's code.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastInstanceID;
        readonly int instanceID = ++lastInstanceID;
        internal bool destroyed;

        public virtual string name { get; set; }

        public int GetInstanceID() => this.instanceID;

        public override string ToString() => this.name + " (" + GetType().FullName + ")";

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => this.instanceID;

        // An Object tests false when null or destroyed.
        public static implicit operator bool(Object obj) => !(obj is null) && !obj.destroyed;

        public static bool operator ==(Object x, Object y) => x ? (object)x == y : !y;

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static void Destroy(Object obj)
        {
            // Destruction, children included, is immediate here; Unity's Destroy takes effect only
            // after the current Update loop.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                GameObject.live.Remove(gameObject);
                gameObject.components.ForEach(c => c.destroyed = true);
                foreach (Transform child in gameObject.transform.children.ToArray())
                    Destroy(child.gameObject);
            }
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T[] FindObjectsOfType<T>() where T : Object => GameObject.live.SelectMany(go => go.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            this.transform = AddComponent<Transform>();
            live.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => this.activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Inactive objects are found here too, while Unity's GameObject.Find returns only active
        /// ones.
        /// </summary>
        public static GameObject Find(string name) => live.Find(go => go.name == name);

        public static GameObject FindWithTag(string tag) => live.Find(go => go.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => live.FindAll(go => go.tag == tag).ToArray();

        // Calls the named method, private or public, on every script of this object.
        public void SendMessage(string methodName, object value = null)
        {
            // A script without the method is skipped silently; Unity's SendMessage, requiring a
            // receiver by default, logs an error when no script has it.
            foreach (MonoBehaviour script in this.components.OfType<MonoBehaviour>().ToArray())
                Call(script, methodName, value);
        }

        internal static void Call(MonoBehaviour script, string methodName, object value)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => this.gameObject.transform;

        public override string name { get => this.gameObject.name; set => this.gameObject.name = value; }

        public T GetComponent<T>() => this.gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 worldPosition;

        // A child moves with its parent.
        public Vector3 position
        {
            get => this.worldPosition;
            set
            {
                Vector3 delta = value - this.worldPosition;
                this.worldPosition = value;
                this.children.ForEach(child => child.position += delta);
            }
        }

        /// <summary>
        /// Always world up here, since nothing rotates; Unity's transform.up follows the object's
        /// rotation.
        /// </summary>
        public Vector3 up => Vector3.up;

        public Transform parent
        {
            get => this.parentTransform;
            set
            {
                this.parentTransform?.children.Remove(this);
                this.parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Translate(Vector3 translation) => this.position += translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public Transform Find(string n) => this.children.Find(child => child.name == n);

        public Transform GetChild(int index) => this.children[index];
    }

    // The host's part: plays one frame, as the engine's player loop would.
    public static class Engine
    {
        public static void PlayFrame()
        {
            foreach (GameObject go in GameObject.live.ToArray())
                foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
                    if (script && script.enabled && go.activeInHierarchy)
                        GameObject.Call(script, "Update", null);
            Input.buttonsDown.Clear();
            Input.mouseButtonsDown.Clear();
        }
    }
}
