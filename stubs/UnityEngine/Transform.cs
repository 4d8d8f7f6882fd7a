// Stand-in for the Unity engine, not Unity's own code: position (the parent's plus the local one; a parent's
// rotation and scale are not applied), parent and children, scale (taken as world scale) and Euler rotation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Transform : Component {
        Vector3 localPosition;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 position {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        /// <summary>
        /// A child keeps its world position when its parent changes.
        /// </summary>
        public Transform parent {
            get { return parentTransform; }
            set {
                Vector3 p = position;
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                position = p;
            }
        }
        public Vector3 forward { get { return Rotate(new Vector3(0, 0, 1)); } }
        public Vector3 up { get { return Rotate(Vector3.up); } }

        /// <summary>
        /// Moves along a direction given in this transform's own rotation.
        /// </summary>
        public void Translate(Vector3 translation) {
            position = position + Rotate(translation);
        }
        /// <summary>
        /// A direct child by name, or null.
        /// </summary>
        public Transform Find(string name) {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }
        public void DetachChildren() {
            foreach (Transform child in children.ToArray())
                child.parent = null;
        }
        // This transform and all below it, active or not.
        internal IEnumerable<Transform> Hierarchy() {
            return new[] { this }.Concat(children.ToArray().SelectMany(c => c.Hierarchy()));
        }
        // Turns v by the Euler angles as the engine orders them: about z, then x, then y.
        Vector3 Rotate(Vector3 v) {
            double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180, z = eulerAngles.z * Math.PI / 180;
            v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
            v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
            return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(v.z * Math.Cos(y) - v.x * Math.Sin(y)));
        }
    }
}
