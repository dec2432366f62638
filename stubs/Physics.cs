// Plain stand-in for Unity's cameras, physics (box colliders, raycasts, trigger and mouse messages),
// Animator and Canvas, not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A plain orthographic view, one world unit a pixel.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => Engine.Active<Camera>().FirstOrDefault(c => c.onEnabled && c.tag == "MainCamera");

        /// <summary>
        /// Screen (0,0) maps to the camera's own position, one unit a pixel, and p.z is ignored;
        /// Unity places (0,0) at the screen's bottom left.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position + transform.right * p.x + transform.up * p.y, transform.forward);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3(Vector3.Dot(d, transform.right), Vector3.Dot(d, transform.up), Vector3.Dot(d, transform.forward));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        internal float distance { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>
        /// Only BoxCollider overrides this, so other colliders are never hit or overlapped here,
        /// unlike Unity, where every collider type has a shape.
        /// </summary>
        internal virtual bool Bounds(out Vector3 min, out Vector3 max)
        {
            min = max = transform.position;
            return false;
        }
    }

    /// <summary>
    /// An axis-aligned box of its world position and size * lossyScale.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override bool Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(center, s);
            Vector3 half = Vector3.Scale(size, s) / 2;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            min = c - half;
            max = c + half;
            return true;
        }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static GameObject mouseTarget;

        static IEnumerable<Collider> Colliders => Engine.Active<Collider>().Where(c => c.enabled);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            bool found = false;
            foreach (Collider c in Colliders.Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                // A ray starting inside a box hits it at distance 0 here; Unity's Raycast does not
                // detect a collider that contains its origin.
                if (c.Bounds(out Vector3 min, out Vector3 max) && Slab(ray, min, max, out float t) && t <= maxDistance && (!found || t < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
                    found = true;
                }
            }
            return found;
        }

        static bool Slab(Ray ray, Vector3 min, Vector3 max, out float enter)
        {
            float near = 0, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                    {
                        enter = 0;
                        return false;
                    }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            enter = near;
            return near <= far;
        }

        /// <summary>
        /// A press of the left button over a collider sends OnMouseDrag to its object every frame
        /// while the button is held.
        /// </summary>
        internal static void SendMouseDrag()
        {
            Camera cam = Camera.main;
            if (Input.GetMouseButtonDown(0) && cam != null)
            {
                mouseTarget = Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, Mathf.Infinity, ~0) ? hit.collider.gameObject : null;
            }
            if (!Input.GetMouseButton(0))
            {
                mouseTarget = null;
            }
            SendTo(mouseTarget, "OnMouseDrag");
        }

        /// <summary>
        /// OnTriggerEnter when two colliders, one a trigger, start to overlap; OnTriggerExit when
        /// they stop.
        /// </summary>
        internal static void SendTriggers()
        {
            List<Collider> all = Colliders.ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    // No Rigidbody is needed here, unlike Unity, which sends trigger messages only
                    // when one of the two has one; OnTriggerStay is never sent.
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].Bounds(out Vector3 a0, out Vector3 a1) && all[j].Bounds(out Vector3 b0, out Vector3 b1)
                        && a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z)
                    {
                        now.Add((all[i], all[j]));
                    }
                }
            }
            foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                SendTo(a.gameObject, "OnTriggerEnter", b);
                SendTo(b.gameObject, "OnTriggerEnter", a);
            }
            foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p)).ToList())
            {
                SendTo(a.gameObject, "OnTriggerExit", b);
                SendTo(b.gameObject, "OnTriggerExit", a);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void SendTo(GameObject go, string message, params object[] args)
        {
            if (go != null && go.activeInHierarchy)
            {
                foreach (Behaviour b in go.components.OfType<Behaviour>().Where(b => b.onEnabled).ToList())
                {
                    Engine.Send(b, message, args);
                }
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>
        /// Any name is stored without a controller, unlike Unity's Animator, which knows only
        /// parameters declared in its controller.
        /// </summary>
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0;
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
        public bool interactable = true;
    }
}
