/*
 * Switches a set of cakeslice outlines in response to events. Each OutlineEventColor entry names
 * an event by ReferenceID and an outline state. While this component is enabled, every entry's
 * ChangeOutline is subscribed to that event's OnTrigger, and firing the event applies the entry's
 * state to all outlines in Outline_List.
 */
#pragma warning disable CS0108 // Benennt einen geerbten Member aus. Fehlendes neue-Schlüsselwort
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

public class OutlineOnEvent : MonoBehaviour
{
    public List<cakeslice.Outline> Outline_List;

    public List<OutlineEventColor> ActionOnEvent;


    public EventContainer EventContainer;

    [Serializable]
    public class OutlineEventColor
    {
        /// <summary>
        /// Not serialized, so it is empty until Init runs; Register sets it before subscribing,
        /// because ChangeOutline reads Outline_List through it.
        /// </summary>
        OutlineOnEvent Handler;
        public bool DisableOutline;
        public int ColorID;

        public ReferenceID OnEvent;

        public void Init(OutlineOnEvent handler)
        {
            Handler = handler;
        }

        public void ChangeOutline()
        {
            for (int i = 0; i < Handler.Outline_List.Count; i++)
            {
                // Hidden state means enabled false and eraseRenderer true; shown state means
                // enabled true, eraseRenderer false, drawn in ColorID.
                Handler.Outline_List[i].enabled = !DisableOutline;
                Handler.Outline_List[i].eraseRenderer = DisableOutline;
                Handler.Outline_List[i].color = ColorID;
            }
        }
    }

    /// <summary>
    /// Subscribing here and removing in OnDisable keeps a disabled component from reacting and
    /// avoids duplicate subscriptions across enable cycles.
    /// </summary>
    private void OnEnable()
    {
        Register();
    }

    private void OnDisable()
    {
        Unregister();
    }

    public void Register()
    {
        for (int i = 0; i < ActionOnEvent.Count; i++)
        {
            ActionOnEvent[i].Init(this);
            ((Registerable_Action)EventContainer.GetEvent(ActionOnEvent[i].OnEvent)).OnTrigger += ActionOnEvent[i].ChangeOutline;
        }
    }

    /// <summary>
    /// Removal matches the delegates added in Register because delegates with the same target and
    /// method compare equal.
    /// </summary>
    public void Unregister()
    {
        for (int i = 0; i < ActionOnEvent.Count; i++)
        {
            ((Registerable_Action)EventContainer.GetEvent(ActionOnEvent[i].OnEvent)).OnTrigger -= ActionOnEvent[i].ChangeOutline;
        }
    }
}
