// Plain stand-in for Unity's EventSystem, its UI raycasts and its mouse input module (clicks, drags,
// drops), not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler : IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }

    /// <summary>
    /// A hit holds only its object in this stub; Unity's RaycastResult also carries distance,
    /// depth, sorting data, the raycaster module and the hit position.
    /// </summary>
    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class PointerEventData
    {
        /// <summary>
        /// The event system passed in is dropped in this stub, unlike Unity's event data, which
        /// keeps it.
        /// </summary>
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 position;
        internal Vector2 delta;
        public RaycastResult pointerCurrentRaycast;
        internal GameObject pointerPress;
        public GameObject pointerDrag;
        internal bool dragging;
    }

    public class UIBehaviour : MonoBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; private set; }

        public BaseInputModule currentInputModule => GetComponent<BaseInputModule>();

        void OnEnable() => current = this;

        void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }

        void Update() => currentInputModule?.Process();

        /// <summary>
        /// Every active raycast target whose world rect holds the point, unless a CanvasGroup on it
        /// or above it blocks raycasts; topmost (latest in the hierarchy) first.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            // The list is not cleared first, unlike Unity's RaycastAll, and hits come only in
            // reverse order of the active graphics, with no sorting by canvas order, sorting layer
            // or depth and no mask clipping as Unity's raycasters apply.
            Vector3[] corners = new Vector3[4];
            foreach (Graphic g in Engine.Active<Graphic>().Reverse())
            {
                if (!g.onEnabled || !g.raycastTarget || Blocked(g.transform))
                {
                    continue;
                }
                RectTransform rt = (RectTransform)g.transform;
                rt.GetLocalCorners(corners);
                IEnumerable<Vector3> world = corners.Select(rt.TransformPoint).ToList();
                if (eventData.position.x >= world.Min(c => c.x) && eventData.position.x <= world.Max(c => c.x)
                    && eventData.position.y >= world.Min(c => c.y) && eventData.position.y <= world.Max(c => c.y))
                {
                    raycastResults.Add(new RaycastResult { gameObject = g.gameObject });
                }
            }
        }

        static bool Blocked(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && !group.blocksRaycasts)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsPointerOverGameObject() => currentInputModule is PointerInputModule m && m.Over(-1);

        /// <summary>
        /// The object at or above go with an enabled component implementing T.
        /// </summary>
        internal static GameObject Handler<T>(GameObject go)
        {
            for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
            {
                if (Handlers<T>(t.gameObject).Any())
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        static IEnumerable<T> Handlers<T>(GameObject go) => go.components.OfType<T>().Where(c => !(c is Behaviour b) || b.onEnabled);

        internal static void Execute<T>(GameObject go, Action<T> call)
        {
            if (go != null)
            {
                foreach (T handler in Handlers<T>(go).ToList())
                {
                    Engine.Guard(() => call(handler));
                }
            }
        }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        protected EventSystem eventSystem => GetComponent<EventSystem>();

        public abstract void Process();
    }

    public abstract class PointerInputModule : BaseInputModule
    {
        protected Dictionary<int, PointerEventData> m_PointerData = new Dictionary<int, PointerEventData>();

        internal bool Over(int pointerId) => m_PointerData.TryGetValue(pointerId, out PointerEventData d) && d.pointerCurrentRaycast.gameObject != null;
    }

    /// <summary>
    /// The mouse pointer, id -1, from Input.mousePosition and the left button.
    /// </summary>
    public class StandaloneInputModule : PointerInputModule
    {
        public override void Process()
        {
            if (!m_PointerData.TryGetValue(-1, out PointerEventData d))
            {
                m_PointerData[-1] = d = new PointerEventData(eventSystem) { position = Input.mousePosition };
            }
            Vector2 pos = Input.mousePosition;
            d.delta = pos - d.position;
            d.position = pos;
            List<RaycastResult> hits = new List<RaycastResult>();
            eventSystem.RaycastAll(d, hits);
            d.pointerCurrentRaycast = hits.FirstOrDefault();
            GameObject over = d.pointerCurrentRaycast.gameObject;

            if (Input.GetMouseButtonDown(0))
            {
                d.dragging = false;
                d.pointerPress = EventSystem.Handler<IPointerClickHandler>(over);
                d.pointerDrag = EventSystem.Handler<IDragHandler>(over);
            }
            else if (Input.GetMouseButton(0) && d.pointerDrag != null && d.delta != Vector2.zero)
            {
                // Any nonzero move with the button held starts the drag here, with none of the
                // drag threshold Unity's StandaloneInputModule applies; this module also never
                // sends the pointer down, up, enter or exit events that Unity's does.
                if (!d.dragging)
                {
                    d.dragging = true;
                    EventSystem.Execute<IBeginDragHandler>(d.pointerDrag, h => h.OnBeginDrag(d));
                }
                EventSystem.Execute<IDragHandler>(d.pointerDrag, h => h.OnDrag(d));
            }

            if (Input.GetMouseButtonUp(0))
            {
                if (d.dragging)
                {
                    EventSystem.Execute<IDropHandler>(EventSystem.Handler<IDropHandler>(over), h => h.OnDrop(d));
                    EventSystem.Execute<IEndDragHandler>(d.pointerDrag, h => h.OnEndDrag(d));
                }
                else if (d.pointerPress != null && d.pointerPress == EventSystem.Handler<IPointerClickHandler>(over))
                {
                    EventSystem.Execute<IPointerClickHandler>(d.pointerPress, h => h.OnPointerClick(d));
                }
                d.pointerPress = d.pointerDrag = null;
                d.dragging = false;
            }
        }
    }
}
