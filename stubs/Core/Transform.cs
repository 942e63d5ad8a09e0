// Stand-in for the engine's Transform and RectTransform: plain versions written from what src/ calls, with real hierarchy math.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentRef;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        internal Transform() { }

        public Transform parent { get { return parentRef; } set { SetParent(value, true); } }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            EngineHost.ChangeActivation(this, () =>
            {
                parentRef?.children.Remove(this);
                parentRef = p;
                p?.children.Add(this);
                if (!worldPositionStays) return;
                position = wp;
                rotation = wr;
                if (p is null) localScale = ws;
                else { Vector3 s = p.lossyScale; localScale = new Vector3(ws.x / s.x, ws.y / s.y, ws.z / s.z); }
            });
        }

        public Vector3 position
        {
            get { return parentRef is null ? localPosition : parentRef.TransformPoint(localPosition); }
            set { localPosition = parentRef is null ? value : parentRef.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentRef is null ? localRotation : parentRef.rotation * localRotation; }
            set { localRotation = parentRef is null ? value : Quaternion.Inverse(parentRef.rotation) * value; }
        }
        public Vector3 lossyScale => parentRef is null ? localScale : Vector3.Scale(parentRef.lossyScale, localScale);
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only direct children are searched here, by exact name; Unity's Find also accepts a
        /// slash-separated path and walks down through it.
        /// </summary>
        public Transform Find(string n) { foreach (Transform c in children) if (c.name == n) return c; return null; }
        public Transform FindChild(string n) => Find(n);
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += TransformDirection(translation);
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(eulers);
            localRotation = localRotation * q;
        }
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self) => Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            p = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentRef is null ? p : parentRef.TransformPoint(p);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (!(parentRef is null)) p = parentRef.InverseTransformPoint(p);
            p = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
        }
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    // The transform of UI objects; anchoredPosition is the local x/y, the rect is sizeDelta around the pivot.
    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }
        /// <summary>
        /// This stub has no anchors, so anchoredPosition is simply the local x and y; Unity
        /// measures it from the anchor reference point instead.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0);
        }
    }
}
