// Stand-in for the Unity engine, not Unity's own code: the host's side of it, which keeps the scene and runs it
// frame by frame. The example program and the tests are its host.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        // The objects of the scene, in the order they were made.
        internal static List<GameObject> scene = new List<GameObject>();
        static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static List<(Object obj, float time)> doomed = new List<(Object, float)>();

        public static IReadOnlyList<GameObject> objects { get { return scene; } }

        /// <summary>
        /// Empties the scene and sets the clock back, for a new game.
        /// </summary>
        public static void Reset() {
            scene.Clear();
            routines.Clear();
            doomed.Clear();
            Physics.Reset();
            Time.frameCount = 0;
            Application.quitRequested = false;
        }
        /// <summary>
        /// Keeps a prefab, with its children, out of the scene: it is not updated, found or hit until Instantiated.
        /// </summary>
        public static void Prefab(GameObject prefab) {
            foreach (Transform t in prefab.transform.Hierarchy())
                scene.Remove(t.gameObject);
        }
        /// <summary>
        /// One frame of 1/60 s: Start for behaviours new to the active scene, in the order their objects were made,
        /// then Update, the coroutines that are due, physics, and last the objects whose destruction is due.
        /// </summary>
        public static void Frame(IEnumerable<KeyCode> held, IEnumerable<KeyCode> pressed) {
            Input.Set(held, pressed);
            Time.frameCount++;
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
                if (!b.started && Live(b)) {
                    b.started = true;
                    Call(b, "Start", null);
                }
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
                if (b.started && Live(b))
                    Call(b, "Update", null);
            foreach (var r in routines.ToArray())
                if (r.wake <= Time.time + 0.001f) {
                    routines.Remove(r);
                    if (Live(r.owner))
                        Resume(r.owner, r.routine);
                }
            Physics.Step();
            foreach (var d in doomed.ToArray())
                if (d.time <= Time.time + 0.001f) {
                    doomed.Remove(d);
                    Remove(d.obj);
                }
        }
        internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
            if (routine.MoveNext()) {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add((owner, routine, Time.time + (wait == null ? 0 : wait.seconds)));
            }
        }
        internal static void Doom(Object obj, float t) {
            doomed.Add((obj, Time.time + t));
            if (t <= 0 && obj is GameObject)
                ((GameObject)obj).dying = true;
        }
        /// <summary>
        /// Sends a message to every behaviour of the object that has a method of that name, private or not, with
        /// the argument if the method takes one.
        /// </summary>
        internal static void Send(GameObject go, string message, object arg) {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                Call(b, message, arg);
        }
        /// <summary>
        /// Copies the object with its children and components into the scene, unturned (the only rotation that the
        /// scripts pass); fields of the copies that pointed inside the original point at the copy's counterparts.
        /// </summary>
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, copies);
            foreach (Component c in copies.Values.OfType<Component>())
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object counterpart))
                        f.SetValue(c, counterpart);
            copy.transform.position = position;
            copy.transform.eulerAngles = new Vector3();
            return copy;
        }
        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies) {
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component c in original.components.Where(c => !(c is Transform))) {
                Component k = c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
                copies[c] = k;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copies).transform.parent = copy.transform;
            return copy;
        }
        static void Remove(Object obj) {
            GameObject go = obj as GameObject;
            if (go == null) {
                Component c = (Component)obj;
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (Transform t in go.transform.Hierarchy())
                scene.Remove(t.gameObject);
            go.transform.parent = null;
        }
        // The components of this type on the scene's active objects, in the order the objects were made.
        internal static T[] Active<T>() where T : Component {
            return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
        // In the scene, active, and not removed from its object.
        static bool Live(MonoBehaviour b) {
            return b.gameObject.activeInHierarchy && b.gameObject.components.Contains(b) && scene.Contains(b.gameObject);
        }
        static void Call(MonoBehaviour b, string message, object arg) {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }
    }
}
