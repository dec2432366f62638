// Plain stand-ins for the packages the scripts use beside Unity: cakeslice's Outline (a renderer
// effect), Cinemachine's virtual camera, Modern UI Pack's ButtonManagerBasic and Odin's
// IncludeMyAttributes (editor only).
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace cakeslice
{
    public class Outline : MonoBehaviour
    {
        public bool eraseRenderer;
        public int color;
    }
}

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
    }
}

namespace Michsky.UI.ModernUIPack
{
    /// <summary>
    /// Invokes clickEvent when clicked; shows buttonText in its text child.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ButtonManagerBasic : MonoBehaviour, IPointerClickHandler
    {
        public UnityEvent clickEvent = new UnityEvent();
        public string buttonText = "Button";

        void Start() => UpdateUI();

        public void UpdateUI()
        {
            TextMeshProUGUI text = GetComponentInChildren<TextMeshProUGUI>(true);
            if (text != null)
            {
                text.text = buttonText;
            }
        }

        public void OnPointerClick(PointerEventData eventData) => clickEvent.Invoke();
    }
}

namespace Sirenix.OdinInspector
{
    public class IncludeMyAttributes : Attribute
    {
    }
}
