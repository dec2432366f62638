/*
 * Tests hover, click selection, drag rotation, outlines, moving and trigger forwarding on 3D
 * objects, with a registered SelectObject made in the constructor. Thing builds an object with a
 * 100 unit box and an EventContainer holding one event per name and returns its ids. Box adds
 * selection, outline, rotation and mouse-event components wired to those ids. Because the camera
 * looks along +z, a mouse x picks the object at that world x: in the selection tests 0 is over
 * Box, 300 is over Clicker and 600 is over nothing.
 */
using System.Collections.Generic;
using System.Linq;
using cakeslice;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// A 3D scene with a SelectObject, plus the objects each test adds.
/// </summary>
public class ObjectTests : SceneTest
{
    /// <summary>
    /// ManualRotateSelectableDragable reaches the selector through this asset.
    /// </summary>
    readonly RegisterableGameobjectData selectData = Host.Asset<RegisterableGameobjectData>("select");
    readonly SelectObject select;

    public ObjectTests()
    {
        GameObject selector = Host.Go("Selector", root.transform);
        selector.Add<RegisterableGameobject>("Data", selectData);
        // Mask 1 sets only bit 0, the Default layer.
        select = selector.Add<SelectObject>("Layer", (LayerMask)1);
    }

    /// <summary>
    /// An object with a 100 unit box collider, a Root pointing at itself and an EventContainer with
    /// one T event per name.
    /// </summary>
    (GameObject, EventContainer, Dictionary<string, ReferenceID>) Thing<T>(string name, float x, params string[] events) where T : Registerable
    {
        GameObject go = Host.Go(name, root.transform);
        go.transform.position = new Vector3(x, 0, 0);
        // The box centred at x covers x-50 to x+50, so a mouse at x hits it.
        go.Add<BoxCollider>("size", new Vector3(100, 100, 100));
        go.Add<Root>("_Root", go.transform);
        (EventContainer container, Dictionary<string, ReferenceID> ids) = Events<T>(go, events);
        return (go, container, ids);
    }

    (GameObject, EventContainer, Dictionary<string, ReferenceID>, Outline, RotateByMouse) Box()
    {
        (GameObject box, EventContainer events, Dictionary<string, ReferenceID> ev) =
            Thing<Registerable_Selectable_Action>("Box", 0, "in", "out", "select", "deselect", "drag", "reset", "on", "off");
        // eraseRenderer true is the hidden state, and hover and selection set it to false.
        Outline outline = box.Add<Outline>("eraseRenderer", true);
        box.Add<SelectableGameobject>("OnHoverBeginRef", ev["in"], "OnHoverEndRef", ev["out"], "OnSelectedBeginRef", ev["select"],
            "OnSelectedEndRef", ev["deselect"], "OutlineObjects", new List<Outline> { outline });
        // RotateByMouse listens to the drag, reset, on and off events of the same container, and
        // MouseEvents fires the drag event for this object.
        RotateByMouse rotate = box.Add<RotateByMouse>("EventContainer", events, "ObjectToRotate", box, "DragRef", ev["drag"],
            "ResetRotationRef", ev["reset"], "EnableEventRef", ev["on"], "DisableEventRef", ev["off"]);
        box.Add<MouseEvents>("Id", ev["drag"], "Container", events);
        return (box, events, ev, outline, rotate);
    }

    [Fact]
    public void HoverAndClickSelectTheObjectUnderTheMouse()
    {
        (GameObject box, _, _, Outline outline, _) = Box();
        (GameObject clicker, EventContainer clickEvents, Dictionary<string, ReferenceID> ev) = Thing<Registerable_Selectable_Action>("Clicker", 300, "in", "out", "click");
        // With BlockSelectionButFireEvent a click fires the click event without selecting, which
        // gives 1 click and a null selection below.
        clicker.Add<SelectableGameobject_MouseClick>("OnHoverBeginRef", ev["in"], "OnHoverEndRef", ev["out"], "OnMouseClickRef", ev["click"], "BlockSelectionButFireEvent", true);
        GameObject rotateUi = Host.Go("RotateUi", root.transform), resetUi = Host.Go("ResetUi", root.transform);
        ManualRotateSelectableDragable manual = Host.Go("Manual", root.transform).Add<ManualRotateSelectableDragable>("SelectableManager", selectData,
            "UIContainerRotator", rotateUi, "UIContainerReset", resetUi);
        root.SetActive(true);
        int clicks = 0;
        clickEvents.GetEvent<Registerable_Selectable_Action>(ev["click"]).OnTriggerSelectable += (p, g) => clicks++;

        Input.mousePosition = Vector3.zero;
        Host.Frames(2);
        // Hovering the box sets CurrentHovered and shows its outline.
        Assert.Equal((box, false), (select.CurrentHovered, outline.eraseRenderer));
        Input.mousePosition = new Vector3(600, 0, 0);
        Host.Frames();
        // Moving to empty space clears the hover and hides the outline, and the rotate UI stays
        // off with nothing selected.
        Assert.Equal((null, true, false), (select.CurrentHovered, outline.eraseRenderer, rotateUi.activeSelf));

        Host.Click(new Vector3(300, 0, 0));
        Assert.Equal((1, null), (clicks, select.CurrentSelected));
        Host.Click(Vector3.zero);
        // Selecting the box sets outline colour 1 and shows both the rotate and reset UI
        // containers.
        Assert.Equal((box, false, 1, true, true), (select.CurrentSelected, outline.eraseRenderer, outline.color, rotateUi.activeSelf, resetUi.activeSelf));
        // A click on empty space keeps the current selection.
        Host.Click(new Vector3(600, 0, 0));
        Assert.Equal(box, select.CurrentSelected);
        manual.RotateRight();
        // RotateRight turns the selected box 15 degrees about z.
        Near(new Vector3(0, 0, 15), box.transform.eulerAngles);

        // ResetSelection clears the selection, hides the outline with colour 0 and hides the
        // rotate UI.
        manual.ResetSelection();
        Host.Frames();
        Assert.Equal((null, true, 0, false), (select.CurrentSelected, outline.eraseRenderer, outline.color, rotateUi.activeSelf));
    }

    [Fact]
    public void OnlyAReleaseOverThePressedObjectSelectsAndAClickSelectableMayAllowIt()
    {
        (GameObject box, _, _, _, _) = Box();
        (GameObject clicker, EventContainer clickEvents, Dictionary<string, ReferenceID> ev) = Thing<Registerable_Selectable_Action>("Clicker", 300, "in", "out", "click");
        clicker.Add<SelectableGameobject_MouseClick>("OnHoverBeginRef", ev["in"], "OnHoverEndRef", ev["out"], "OnMouseClickRef", ev["click"]);
        root.SetActive(true);
        int clicks = 0;
        clickEvents.GetEvent<Registerable_Selectable_Action>(ev["click"]).OnTriggerSelectable += (p, g) => clicks++;

        // Pressing over the box and releasing over empty space selects nothing, because the
        // release has to be over the pressed object.
        Host.Press(Vector3.zero);
        Host.Release(new Vector3(600, 0, 0));
        Assert.Null(select.CurrentSelected);
        // Without blocking, the clicker both fires its event and becomes selected.
        Host.Click(new Vector3(300, 0, 0));
        Assert.Equal((clicker, 1), (select.CurrentSelected, clicks));
        Host.Click(Vector3.zero);
        Assert.Equal(box, select.CurrentSelected);
    }

    [Fact]
    public void UiUnderTheMouseBlocksHoverUnlessTaggedNonBlocking()
    {
        (GameObject box, _, _, _, _) = Box();
        // The 200 by 200 Image at the centre covers the box's screen area.
        GameObject panel = Host.Ui("Panel", root.transform, 0, 0, 200, 200, typeof(Image));
        // Layer 5 is Unity's built-in UI layer.
        panel.layer = 5;
        root.SetActive(true);
        Input.mousePosition = Vector3.zero;
        Host.Frames(2);
        Assert.Null(select.CurrentHovered);
        Assert.True(Extenstion.IsPointerOverUIObject());

        panel.tag = "multitag";
        // With the multitag tag and a NONBLOCKING_GUI entry, the panel no longer blocks hover.
        panel.Add<MultiTag>("TagList", new List<MultiTag.TAGS> { MultiTag.TAGS.NONBLOCKING_GUI });
        Host.Frames();
        Assert.Equal(box, select.CurrentHovered);
        Input.mousePosition = new Vector3(600, 0, 0);
        Host.Frames();
        Assert.False(Extenstion.IsPointerOverUIObject());
    }

    [Fact]
    public void DraggingRotatesUnlessDisabledAndTheResetEventRestores()
    {
        (GameObject box, EventContainer events, Dictionary<string, ReferenceID> ev, _, RotateByMouse rotate) = Box();
        root.SetActive(true);
        Host.Frames();
        // Holds the button over the box with Mouse X 0.5 for the given frames, then zeroes the
        // axis and releases.
        void Drag(int frames)
        {
            Host.Press(Vector3.zero);
            Input.SetAxis("Mouse X", 0.5f);
            Host.Frames(frames);
            Input.SetAxis("Mouse X", 0);
            Host.Release(Vector3.zero);
        }

        Drag(10);
        // Ten frames turn the box to 350, which is -10, so this input turns it -1 degree per
        // frame.
        Assert.Equal(350, box.transform.eulerAngles.y, 2);
        events.TriggerEvent(ev["off"]);
        Drag(10);
        // After the off event, dragging leaves the angle at 350.
        Assert.Equal(350, box.transform.eulerAngles.y, 2);
        events.TriggerEvent(ev["on"]);
        Drag(5);
        // Once rotation is enabled again, five frames give 350 - 5 = 345.
        Assert.Equal(345, box.transform.eulerAngles.y, 2);
        events.TriggerEvent(ev["reset"]);
        Near(Vector3.zero, box.transform.eulerAngles);

        Transform pivot = Host.Go("Pivot", root.transform).transform;
        pivot.position = new Vector3(100, 0, 0);
        rotate.CustomRotationPoint = pivot;
        // The box starts at the origin, offset (-100, 0, 0) from the pivot, and the 90 degree turn
        // swings it around the pivot to (100, 0, 100).
        rotate.Rotate(90, 0, Space.World);
        Near(new Vector3(100, 0, 100), box.transform.position);
        // Both the box and the pivot end up back under root after the turn around the pivot.
        Assert.Equal((root.transform, root.transform), (box.transform.parent, pivot.parent));
    }

    [Fact]
    public void OutlineOnEventSwitchesTheOutlines()
    {
        (GameObject go, EventContainer events, Dictionary<string, ReferenceID> ev) = Thing<Registerable_Action>("Outlined", 0, "on", "off");
        Outline[] outlines = { go.Add<Outline>(), Host.Go("Child", go.transform).Add<Outline>() };
        // The on event sets colour 2, and the off event disables the outlines.
        go.Add<OutlineOnEvent>("EventContainer", events, "Outline_List", outlines.ToList(), "ActionOnEvent", new List<OutlineOnEvent.OutlineEventColor>
        {
            new OutlineOnEvent.OutlineEventColor { OnEvent = ev["on"], ColorID = 2 },
            new OutlineOnEvent.OutlineEventColor { OnEvent = ev["off"], DisableOutline = true },
        });
        root.SetActive(true);

        events.TriggerEvent(ev["off"]);
        // Both outlines, the object's and the child's, are switched off, hidden and reset to
        // colour 0.
        Assert.All(outlines, o => Assert.Equal((false, true, 0), (o.enabled, o.eraseRenderer, o.color)));
        events.TriggerEvent(ev["on"]);
        Assert.All(outlines, o => Assert.Equal((true, false, 2), (o.enabled, o.eraseRenderer, o.color)));
    }

    [Fact]
    public void MoveToTargetAndBack()
    {
        (GameObject go, EventContainer events, Dictionary<string, ReferenceID> ev) = Thing<Registerable_Action>("Mover", 0, "forward", "back");
        RegisterableGameobjectData targetData = Host.Asset<RegisterableGameobjectData>("target");
        GameObject target = Host.Go("Target", root.transform);
        target.transform.position = new Vector3(200, 50, 0);
        target.Add<RegisterableGameobject>("Data", targetData);
        // Timer 1 makes the move last one second, so at 0.5 s the scale must lie strictly between
        // 1.2 and 1.8 on its way from 1 to 2.
        go.Add<MoveToTargetByAction>("Target", targetData, "EventContainer", events, "MoveForwardID", ev["forward"], "MoveBackwardID", ev["back"], "Timer", 1f,
            "TargetScale", new Vector3(2, 2, 2), "TargetRotation", new Vector3(0, 90, 0), "CustomOffset", Host.Go("Offset", root.transform).transform);
        // With this offset of 10 and a target scale of 2, the mover lands at (200, 70, 0), which
        // is 20 above the target.
        go.GetComponent<MoveToTargetByAction>().CustomOffset.localPosition = new Vector3(0, 10, 0);
        root.SetActive(true);

        events.TriggerEvent(ev["forward"]);
        Host.Wait(0.5f);
        Assert.True(go.transform.localScale.x > 1.2f && go.transform.localScale.x < 1.8f);
        Host.Wait(0.6f);
        // After 1.1 s the move has finished and the mover is a child of the target.
        Assert.Equal((target.transform, new Vector3(2, 2, 2)), (go.transform.parent, go.transform.localScale));
        Near(new Vector3(200, 70, 0), go.transform.position);
        Near(new Vector3(0, 90, 0), go.transform.eulerAngles);

        // The back event reverses every part of the move.
        events.TriggerEvent(ev["back"]);
        Host.Wait(1.1f);
        Assert.Equal((root.transform, Vector3.one), (go.transform.parent, go.transform.localScale));
        Near(Vector3.zero, go.transform.eulerAngles);
        Near(Vector3.zero, go.transform.position);
    }

    [Fact]
    public void ATriggerVolumePassesEnterAndExitToTheVisitorsRoot()
    {
        GameObject volume = Host.Go("Volume", root.transform);
        volume.transform.position = new Vector3(600, 0, 0);
        // The trigger volume covers x 550 to 650.
        volume.Add<BoxCollider>("isTrigger", true, "size", new Vector3(100, 100, 100));
        (GameObject visitor, EventContainer events, Dictionary<string, ReferenceID> ev) = Thing<Registerable_Action_Trigger>("Visitor", 900, "enter", "exit");
        // The passer sits on the volume, while the events live on the visitor, whose Root is
        // itself.
        volume.Add<TriggerEnterEventPasser>("TriggerEnterEvent", ev["enter"], "TriggerExitEvent", ev["exit"]);
        root.SetActive(true);
        List<(GameObject, GameObject, Actions.TRIGGERTYPE)> fired = new List<(GameObject, GameObject, Actions.TRIGGERTYPE)>();
        foreach (ReferenceID id in ev.Values)
        {
            // Both events add to one list, so the assertion also checks order: enter, then exit.
            events.GetEvent<Registerable_Action_Trigger>(id).OnTriggerEnterStayExit += (t, c, type) => fired.Add((t, c, type));
        }
        Host.Frames();

        // At 620 the visitor's box spans 570 to 670, which overlaps the volume, and moving back to
        // 900 leaves it.
        visitor.transform.position = new Vector3(620, 0, 0);
        Host.Frames(2);
        visitor.transform.position = new Vector3(900, 0, 0);
        Host.Frames(2);
        Assert.Equal(new[] { (visitor, volume, Actions.TRIGGERTYPE.ENTER), (visitor, volume, Actions.TRIGGERTYPE.EXIT) }, fired);
    }
}
