using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Michsky.UI.ModernUIPack;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The scene a loaded game holds for the case file: an EventSystem, GlobalReferences, a NotifyManager
/// with a simple and a button notification, and the file with its page count, built inactive. Add the
/// data and collectors, then Start it.
/// </summary>
public class FileScene : IDisposable
{
    public readonly GameObject Root, Prefabs, CategoryPrefab, ButtonPrefab;
    public readonly FileContainer File;
    public readonly FilePage Page;
    public readonly ShowPageCount Count;
    public readonly EventContainer FileEvents, World;
    public readonly RegisterableGameobjectData FileData = Host.Asset<RegisterableGameobjectData>("File");
    public readonly ReferenceID Open = Id("open"), Close = Id("close"), Next = Id("next"), Prev = Id("prev");
    public readonly ReferenceID CurrentPage = Id("page"), PageCount = Id("count"), LeftSide = Id("left");
    public readonly Notification Hint;
    public readonly NotificationWithButton Message;
    public readonly HashSet<UI_View> Shown = new HashSet<UI_View>();
    public readonly Dictionary<string, Button> Buttons = new Dictionary<string, Button>();
    public bool IsOpen;
    readonly List<EventContainer.Reference_RegisterableEvent> worldEvents = new List<EventContainer.Reference_RegisterableEvent>();
    readonly Dictionary<(Type, float), GameObject> notePrefabs = new Dictionary<(Type, float), GameObject>();

    public static ReferenceID Id(string name) => Host.Asset<ReferenceID>(name);

    public static EventContainer.Reference_RegisterableEvent Entry(ReferenceID id, Registerable e) =>
        new EventContainer.Reference_RegisterableEvent { ID = id, Event = e };

    public FileScene(Type categoryType = null)
    {
        Root = Host.Go("Scene", null);
        Root.SetActive(false);
        Root.AddComponent<Canvas>();
        Prefabs = Host.Go("Prefabs", null);
        Prefabs.SetActive(false);
        Host.Go("EventSystem", Root.transform, typeof(EventSystem), typeof(LewdInputModule));
        RegisterableGameobjectData notifyData = Host.Asset<RegisterableGameobjectData>("NotifyManager");
        Root.Add<GlobalReferences>("NotifyManager", notifyData);
        World = Host.Go("World", Root.transform).Add<EventContainer>("GUID_RegisterableEvent_List", worldEvents);

        GameObject notify = Host.Go("Notifications", Root.transform);
        ButtonPrefab = Host.Ui("Button", Prefabs.transform, 0, 0, 160, 40, typeof(Image), typeof(ButtonManagerBasic));
        Host.Text("Label", ButtonPrefab.transform);
        ReferenceID simple = Id("simple"), button = Id("button");
        Hint = Notification<Notification>("Hint", notify.transform, 100, 700, simple);
        Message = Notification<NotificationWithButton>("Message", notify.transform, 600, 700, button);
        Message.With("ButtonPrefab", ButtonPrefab, "ButtonTarget", Host.Ui("Buttons", Message.transform, 0, -80, 200, 50).transform);
        notify.Add<RegisterableGameobject>("Data", notifyData);
        notify.Add<NotifyManager>("Notification_List", new List<Notification> { Hint, Message }, "SimpleNotification", simple,
            "ButtonNotification", button, "Conversation", button);

        GameObject file = Host.Go("File", Root.transform);
        file.Add<RegisterableGameobject>("Data", FileData);
        List<EventContainer.Reference_RegisterableEvent> events = new[] { Open, Close, Next, Prev }
            .Select(id => Entry(id, Host.Asset<Registerable_Action>(id.name)))
            .Concat(new[] { CurrentPage, PageCount }.Select(id => Entry(id, Host.Asset<Registerable_Action_Int>(id.name)))).ToList();
        FileEvents = file.Add<EventContainer>("GUID_RegisterableEvent_List", events);
        GameObject temp = Host.Go("Temp", file.transform);
        temp.SetActive(false);
        Page = file.Add<FilePage>("EventContainer", FileEvents, "Target", Host.Ui("Target", file.transform, 500, 400, 400, 600).transform,
            "TargetLeft", Host.Ui("Left", file.transform, 100, 400, 400, 600).transform,
            "TempContainerNote", Host.Go("Notes", temp.transform).transform, "TempContainerCategory", Host.Go("Categories", temp.transform).transform,
            "EventChangeCurrentPageRef", CurrentPage, "EventChangePageCountRef", PageCount);
        File = file.Add<FileContainer>("EventContainer", FileEvents, "EventNextPageRef", Next, "EventPrevPageRef", Prev, "EventOpenRef", Open,
            "EventCloseRef", Close, "EventChangePageRef", CurrentPage, "EventPageCountRef", PageCount, "LeftSideContent", LeftSide, "ContentPage", Page);
        Count = file.Add<ShowPageCount>("CurrentPageText", Host.Text("Current", file.transform), "TotalPageText", Host.Text("Total", file.transform),
            "File", File, "EventContainer", FileEvents, "EventChangePageRef", CurrentPage, "EventPageCountRef", PageCount);
        Buttons["open"] = FileButton("Open", 50, 50, File.OpenFile);
        Buttons["next"] = FileButton("Next", 800, 100, File.NextPage);
        Buttons["prev"] = FileButton("Prev", 200, 100, File.PrevPage);
        Buttons["close"] = FileButton("Close", 900, 750, File.CloseFile);
        CategoryPrefab = CategoryPrefabOf(categoryType ?? typeof(FileCategory));
    }

    T Notification<T>(string name, Transform parent, float x, float y, ReferenceID id) where T : Notification
    {
        GameObject go = Host.Ui(name, parent, x, y, 300, 200);
        UI_View view = go.Add<UI_View>("StartHidden", true);
        view.OnShowEvent.AddListener(() => Shown.Add(view));
        view.OnHideEvent.AddListener(() => Shown.Remove(view));
        return go.Add<T>("ID", id, "View", view, "TextList", new List<TextMeshProUGUI> { Host.Text("Header", go.transform), Host.Text("Desc", go.transform) });
    }

    Button FileButton(string name, float x, float y, UnityEngine.Events.UnityAction onClick)
    {
        Button button = Host.Ui(name, File.transform, x, y, 80, 30, typeof(Image)).Add<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    public GameObject CategoryPrefabOf(Type type)
    {
        GameObject category = Host.Ui(type.Name, Prefabs.transform, 0, 0, 400, 600);
        Transform content = Host.Ui("Content", category.transform, 0, -40, 380, 500).transform;
        category.AddComponent(type).With("ContentTarget", content, "TextList", new List<TextMeshProUGUI> { Host.Text("Title", category.transform) });
        category.transform.GetChild(1).localPosition = new Vector3(0, 270, 0);
        return category;
    }

    /// <summary>
    /// A note prefab of the given height, its text in TextList[0].
    /// </summary>
    public GameObject NotePrefab(float height, Type type = null)
    {
        type = type ?? typeof(FileNote_Text);
        if (!notePrefabs.TryGetValue((type, height), out GameObject note))
        {
            note = Host.Ui(type.Name, Prefabs.transform, 0, 0, 380, height);
            note.AddComponent(type).With("TextList", new List<TextMeshProUGUI> { Host.Text("Text", note.transform) });
            notePrefabs[(type, height)] = note;
        }
        return note;
    }

    public FileCategoryData Category(string title, ReferenceID id = null) =>
        Host.Asset<FileCategoryData>(title, "ID", id ?? Id(title), "UI_Prefab", CategoryPrefab, "String_List", new List<string> { title });

    public T Note<T>(FileCategoryData category, string text, float height = 200, params object[] fields) where T : FileNote_Standard_Data =>
        Host.Asset<T>(text, "ID", Id(text), "Category", category, "UI_Prefab", NotePrefab(height), "TextList", new List<string> { text }).With(fields);

    /// <summary>
    /// A world event whose firing collects note into the file, through UnityEventOnEvent and
    /// CollectFileOnEvent.
    /// </summary>
    public ReferenceID Collector(string eventName, FileNote_Base_Data note)
    {
        ReferenceID id = Id(eventName);
        worldEvents.Add(Entry(id, Host.Asset<Registerable_Action>(eventName)));
        Host.Go(eventName, Root.transform).Add<CollectFileOnEvent>("Container", World, "TriggerEvent", id, "NoteToCollect", note, "File", FileData);
        return id;
    }

    /// <summary>
    /// Activates the scene, as loading it does, and runs the frames that build the start notes.
    /// </summary>
    public void Start(params FileNote_Base_Data[] startNotes)
    {
        File.With("StartNotes", startNotes.ToList());
        Root.SetActive(true);
        FileEvents.GetEvent<Registerable_Action>(Open).OnTrigger += () => IsOpen = true;
        FileEvents.GetEvent<Registerable_Action>(Close).OnTrigger += () => IsOpen = false;
        Host.Frames(3);
    }

    public FileCategory Shown_Category => Page.Target.GetComponentInChildren<FileCategory>();

    /// <summary>
    /// What the screen shows: the open file's category, its notes and page, and each shown
    /// notification.
    /// </summary>
    public string Screen()
    {
        StringBuilder s = new StringBuilder();
        FileCategory category = Shown_Category;
        if (!IsOpen)
        {
            s.AppendLine("  file: closed");
        }
        else if (category != null)
        {
            s.AppendLine($"  file: {category.TextList[0].text}: {Host.Texts(category.ContentTarget)}  (page {Count.CurrentPageText.text} / {Count.TotalPageText.text})");
        }
        foreach (Notification n in new[] { Hint, Message }.Where(n => Shown.Contains(n.View)))
        {
            s.AppendLine($"  notification [{n.TextList[0].text}] {n.TextList[1].text}" + (n is NotificationWithButton b ? "  buttons: " + Host.Texts(b.ButtonTarget) : ""));
        }
        return s.ToString();
    }

    public void Dispose()
    {
        Input.SetMouseButton(0, false);
        UnityEngine.Object.DestroyImmediate(Root);
        UnityEngine.Object.DestroyImmediate(Prefabs);
        Host.Frames();
    }
}
