/*
 * Keeps the player's file: which notes and categories have been collected, the page that displays
 * them, and the events fired on open, close and page turns. Collect is the entry point for new
 * content. It ignores repeats, builds categories or notes on ContentPage and, unless told to stay
 * silent, shows a notification through the NotifyManager found via GlobalReferences. Start
 * collects the StartNotes silently, and ChangeFileCollection replaces the whole set by clearing
 * everything first.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class FileContainer : MonoBehaviour
{
    [SerializeField]
    EventContainer EventContainer;
    [SerializeField]
    List<FileNote_Base_Data> CollectedNotes;
    [SerializeField]
    List<FileCategoryData> CollectedCategory;
    [SerializeField]
    List<FileNote_Base_Data> StartNotes;
    [SerializeField]
    ReferenceID EventNextPageRef;
    [SerializeField]
    ReferenceID EventPrevPageRef;
    [SerializeField]
    ReferenceID EventOpenRef;
    [SerializeField]
    ReferenceID EventCloseRef;
    [SerializeField]
    ReferenceID EventChangePageRef;
    [SerializeField]
    ReferenceID EventPageCountRef;
    [SerializeField]
    ReferenceID LeftSideContent;

    public FilePage ContentPage;

    bool init = false;

    NotifyManager _NotifyManager;
    NotifyManager NotifyManager
    {
        get
        {
            if (_NotifyManager)
            {
                return _NotifyManager;
            }
            // Looked up once and cached; later calls return the stored component.
            _NotifyManager = GlobalReferences.Singleton.NotifyManager.gameObject.GetComponent<NotifyManager>();
            return _NotifyManager;
        }
    }

    public void Start()
    {
        for (int i = 0; i < StartNotes.Count; i++)
        {
            Collect(StartNotes[i], true);
        }
        init = true;
    }

    public void OpenFile()
    {
        // When ContentPage has no current category, a page turn runs first, so the next-page event
        // fires before the open event.
        if (!ContentPage.CurrentCategory)
        {
            NextPage();
        }
        // Every referenced ID must be registered in EventContainer; otherwise GetEvent returns
        // null and Trigger throws.
        EventContainer.GetEvent<Registerable_Action>(EventOpenRef).Trigger();
    }

    public void CloseFile()
    {
        EventContainer.GetEvent<Registerable_Action>(EventCloseRef).Trigger();
    }

    public void ChangeFileCollection(FileNote_Collection_Data collection, bool IgnoreMessage = true){
        RemoveContent();
        for (int i = 0; i < collection.Collection.Count; i++)
        {
            Collect(collection.Collection[i], IgnoreMessage);
        }
    }

    public void Collect(FileNote_Base_Data note, bool IgnoreMessage = false)
    {
        if (!CollectedNotes.Contains(note))
        {
            // Categories never enter CollectedNotes, so this separate CollectedCategory check is
            // what keeps them from being added twice.
            if (!(note is FileCategoryData && CollectedCategory.Contains((FileCategoryData)note)))
            {
                if(note is FileCategoryData){
                    CollectedCategory.Add((FileCategoryData)note);

                    // Only the category whose ID equals LeftSideContent is built with the flag
                    // set.
                    if(LeftSideContent == note.ID){
                        ContentPage.BuildCategory(note, true);
                    }else{
                        ContentPage.BuildCategory(note);
                    }
                    Debug.Log("Added Category "+note.name);
                }else{
                    ContentPage.BuildContent(note);
                    CollectedNotes.Add(note);
                    Debug.Log("Added Note "+note.name);
                }


                if(!IgnoreMessage){
                    // A note with MessageOnCollect shows its own Notification's strings as a
                    // button notification with duration -1. Every other note, categories included,
                    // gets the fixed simple notification with 2.5.
                    if (note is FileNote_Standard_Data && ((FileNote_Standard_Data)note).MessageOnCollect)
                    {
                        FileNote_Standard_Data standard_note = (FileNote_Standard_Data)note;
                        NotifyManager.ShowNotification(NotifyManager.ButtonNotification, standard_note.Notification.GetStringList(), null, -1);
                    }
                    else
                    {
                        NotifyManager.ShowNotification(NotifyManager.SimpleNotification, new List<string>() {"Hinweis", "du hast einen Hinweis in deine Akte hinzugefügt."}, null, 2.5f);
                    }
                }
            }
        }
    }

    public void UpdatePageCount(int value){
        // Passes the value to the OnTriggerInt listeners of the page-count event; if there are no
        // listeners, nothing happens.
        EventContainer.GetEvent<Registerable_Action_Int>(EventPageCountRef).OnTriggerInt?.Invoke(value);
    }

    public void UpdateCurrentPage(int value)
    {
        EventContainer.GetEvent<Registerable_Action_Int>(EventChangePageRef).OnTriggerInt?.Invoke(value);
    }

    public void ShowCategory(FileNote_Base_Data note)
    {
        ContentPage.ShowCategory(note);
    }

    public void NextPage()
    {
        ContentPage.NextPage();
        EventContainer.GetEvent<Registerable_Action>(EventNextPageRef).Trigger();
    }

    public void PrevPage()
    {
        ContentPage.PrevPage();
        EventContainer.GetEvent<Registerable_Action>(EventPrevPageRef).Trigger();
    }

    public void RemoveContent()
    {
        ContentPage.RemoveContent();
        // Clearing both lists lets the same notes and categories be collected again.
        CollectedNotes.Clear();
        CollectedCategory.Clear();
    }
}
