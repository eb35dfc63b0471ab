// Stand-in for Unity's Transform: position is the parent's position plus localPosition (the
// parents' rotation and scale are not applied); rotation is kept as Euler angles.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Transform parent { get { return parentT; } set { SetParent(value); } }
        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            position = world;
        }
        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT == null ? value : value - parentT.position; }
        }
        public Quaternion localRotation
        {
            get { return new Quaternion { euler = eulerAngles }; }
            set { eulerAngles = value.euler; }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// This matches a direct child's exact name only, whereas Unity's lookup also accepts a
        /// '/'-separated path.
        /// </summary>
        public Transform FindChild(string name) { return children.Find(c => c.name == name); }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void Translate(Vector3 translation) { position += translation; }
        public void Rotate(Vector3 euler) { eulerAngles += euler; }
        public void Rotate(Vector3 axis, float angle) { eulerAngles += axis * angle; }
    }
}
