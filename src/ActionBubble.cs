using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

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
            // Spawns one ActionPrefab under Target for each ActionList entry, once at start.
            Instantiate(ActionPrefab, Target);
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

    [System.Serializable]
    public class ActionBubbleAction
    {
        public UnityEvent OnTrigger;
        public string Text;
        public Sprite Sprite;
        
    }
    
}
