// Stand-in for Unity's engine (UnityEngine), not the engine: scene objects, their components and
// the messages Unity sends them, kept in one plain list for the loaded scene. The console start
// in example/ builds the scenes and runs the frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original)
        {
            return new GameObject(original.name + "(Clone)");
        }

        // The object leaves the scene at once; its behaviours get OnDisable, then OnDestroy, as in Unity.
        public static void Destroy(Object obj)
        {
            var gone = (GameObject)obj;
            gone.SetActive(false);
            var subtree = GameObject.scene.Where(o => o.transform.IsChildOf(gone.transform)).ToList();
            foreach (var o in subtree) o.SendMessage("OnDestroy");
            GameObject.scene.RemoveAll(subtree.Contains);
        }
    }

    public class GameObject : Object
    {
        // The loaded scene's objects in the order they were made; the start empties it on a load.
        public static readonly List<GameObject> scene = new List<GameObject>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        // A placeholder asset (Resources.Load) stays out of the scene.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene) scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            var below = scene.Where(o => o.transform.IsChildOf(transform)).ToList();
            var wasActive = below.Where(o => o.activeInHierarchy).ToList();
            activeSelf = value;
            foreach (var o in below)
                if (o.activeInHierarchy != wasActive.Contains(o))
                    o.SendMessage(o.activeInHierarchy ? "OnEnable" : "OnDisable");
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy) Call(component, "OnEnable", null);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        // Calls the named method, public or not, on each of this object's behaviours that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToList()) Call(component, methodName, value);
        }

        static void Call(Component component, string methodName, object value)
        {
            var method = component is MonoBehaviour ? component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        // Rotations are kept as plain Euler angles, in degrees.
        public Vector3 eulerAngles;
        public Transform parent { get; private set; }

        public void SetParent(Transform parent) => this.parent = parent;

        public bool IsChildOf(Transform parent)
        {
            for (var t = this; t != null; t = t.parent)
                if (t == parent) return true;
            return false;
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo) => eulerAngles = eulerAngles + axis * angle;

        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
    }
}
