// Stand-in for the Unity engine, not Unity's own code: objects, components and behaviours as the scripts use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;

        public static void Destroy(Object obj) {
            Destroy(obj, 0);
        }
        /// <summary>
        /// Removes a GameObject (with its children) or a component at the end of the first frame after t seconds.
        /// </summary>
        public static void Destroy(Object obj, float t) {
            Engine.Doom(obj, t);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            return Engine.Instantiate((GameObject)original, position, rotation);
        }
    }

    /// <summary>
    /// A new GameObject joins the scene, active, with a Transform.
    /// </summary>
    public class GameObject : Object {
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        // Destroy was called for this frame: the engine sends it no more messages.
        internal bool dying;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }
        public bool activeInHierarchy {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public void SetActive(bool value) {
            active = value;
        }
        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }
        public T GetComponentInChildren<T>() where T : Component {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }
        /// <summary>
        /// This object's components and its children's, depth first, of active objects only.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component {
            return transform.Hierarchy().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        }
        /// <summary>
        /// The first active object of the scene with this tag, or null.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) {
            return Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }
        public T GetComponentInChildren<T>() where T : Component {
            return gameObject.GetComponentInChildren<T>();
        }
        public T[] GetComponentsInChildren<T>() where T : Component {
            return gameObject.GetComponentsInChildren<T>();
        }
        // Instantiate's copy of this component, before the engine points it at its new object.
        internal virtual Component Copy() {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    /// <summary>
    /// The engine calls a behaviour's Start once, before its first Update, then Update every frame, and the
    /// physics messages, all found by name as in Unity.
    /// </summary>
    public class MonoBehaviour : Behaviour {
        internal bool started;

        /// <summary>
        /// Runs the routine to its first yield at once; it ends with this behaviour's object.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) {
            Engine.Resume(this, routine);
        }
        public static void print(object message) {
            System.Console.WriteLine(message);
        }
        internal override Component Copy() {
            MonoBehaviour b = (MonoBehaviour)base.Copy();
            b.started = false;
            return b;
        }
    }
}
