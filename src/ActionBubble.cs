/*
 * Turns inspector-configured entries into spawned action buttons and offers Show and Hide, which
 * only raise OnShow and OnClose for listeners to react to.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ActionBubble : MonoBehaviour
{
   
    public EventContainer eventContainer;
    public GameObject ActionPrefab;
    public List<ActionBubbleAction> ActionList;
    public Transform Target;

    private void Start()
    {
        for (int i = 0; i < ActionList.Count; i++)
        {
            // Spawns one ActionPrefab under Target for each ActionList entry, once at start, showing
            // the entry's text and sprite and running its OnTrigger when clicked.
            GameObject temp = Instantiate(ActionPrefab, Target);
            // A prefab without a Button still gets its text and sprite but does nothing when
            // clicked.
            temp.GetComponentInChildren<Button>()?.onClick.AddListener(ActionList[i].OnTrigger.Invoke);
            // Without a sprite the prefab's own image is left as it is.
            if (ActionList[i].Sprite)
            {
                temp.GetComponentInChildren<Image>().sprite = ActionList[i].Sprite;
            }
            temp.GetComponentInChildren<TextMeshProUGUI>().text = ActionList[i].Text;
        }
    }

    public UnityEvent OnShow;
    public UnityEvent OnClose;
    public void Show()
    {
        OnShow?.Invoke();
    }

    public void Hide()
    {
        OnClose?.Invoke();
    }

    public Registerable ShowEventRef, HideEventRef;

    /// <summary>
    /// Serializable so the entries can be edited as a list in the inspector.
    /// </summary>
    [System.Serializable]
    public class ActionBubbleAction
    {
        public UnityEvent OnTrigger;
        public string Text;
        public Sprite Sprite;
        
    }
    
}
