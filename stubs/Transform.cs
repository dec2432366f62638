// Plain stand-in for Unity's Transform and RectTransform (parent/child poses), not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        bool HasParent => !ReferenceEquals(parentT, null);

        public Vector3 position
        {
            get => HasParent ? parentT.TransformPoint(localPosition) : localPosition;
            set => localPosition = HasParent ? parentT.InverseTransformPoint(value) : value;
        }

        public Quaternion rotation
        {
            get => HasParent ? parentT.rotation * localRotation : localRotation;
            set => localRotation = HasParent ? Quaternion.Inverse(parentT.rotation) * value : value;
        }

        /// <summary>
        /// Parent rotation is left out of this product, whereas Unity's lossyScale accounts for
        /// rotated parents.
        /// </summary>
        public Vector3 lossyScale => HasParent ? Vector3.Scale(parentT.lossyScale, localScale) : localScale;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        public Transform parent
        {
            get => parentT;
            set => SetParent(value, true);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            SetParentRaw(p);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                localScale = HasParent ? Divide(scale, parentT.lossyScale) : scale;
            }
            Engine.ActivationChanged(gameObject, was);
        }

        /// <summary>
        /// Moves this transform under p (null: to the scene roots) without touching poses or
        /// lifecycle.
        /// </summary>
        internal void SetParentRaw(Transform p)
        {
            if (HasParent)
            {
                parentT.children.Remove(this);
            }
            else
            {
                Engine.roots.Remove(gameObject);
            }
            parentT = p;
            if (HasParent)
            {
                p.children.Add(this);
            }
            else if (!gameObject.destroyed)
            {
                Engine.roots.Add(gameObject);
            }
        }

        /// <summary>
        /// Puts t in this transform's place on its object, with its pose, parent and children.
        /// </summary>
        internal void ReplaceBy(Transform t)
        {
            t.gameObject = gameObject;
            t.localPosition = localPosition;
            t.localRotation = localRotation;
            t.localScale = localScale;
            t.parentT = parentT;
            if (HasParent)
            {
                parentT.children[parentT.children.IndexOf(this)] = t;
            }
            foreach (Transform child in children)
            {
                child.parentT = t;
                t.children.Add(child);
            }
            gameObject.components[gameObject.components.IndexOf(this)] = t;
            gameObject.transform = t;
            destroyed = true;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
            return HasParent ? parentT.TransformPoint(v) : v;
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (HasParent)
            {
                p = parentT.InverseTransformPoint(p);
            }
            return Divide(Quaternion.Inverse(localRotation) * (p - localPosition), localScale);
        }

        static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) => Rotate(Quaternion.Euler(eulers), relativeTo);

        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self) => Rotate(Quaternion.AngleAxis(angle, axis), relativeTo);

        void Rotate(Quaternion q, Space relativeTo)
        {
            if (relativeTo == Space.Self)
            {
                localRotation = localRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public void LookAt(Transform target) => LookAt(target.position);

        internal void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-10f)
            {
                rotation = Quaternion.LookRotation(dir, Vector3.up);
            }
        }
    }

    /// <summary>
    /// No anchors or layout: rect is (-pivot * size, size) in its local space.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);

        /// <summary>
        /// Bottom left, top left, top right, bottom right.
        /// </summary>
        public void GetLocalCorners(Vector3[] corners)
        {
            Rect r = rect;
            corners[0] = new Vector3(r.xMin, r.yMin);
            corners[1] = new Vector3(r.xMin, r.yMax);
            corners[2] = new Vector3(r.xMax, r.yMax);
            corners[3] = new Vector3(r.xMax, r.yMin);
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// Screen Space Overlay: the screen point is a world point on the rect's plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // cam is ignored and the result is always true; Unity uses cam for camera and world
            // space canvases and returns false when the point misses the rect's plane.
            localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            return true;
        }
    }
}
