/*
 * Tests the quiz notes shown in a file, plus DragableContainer's corner checks. The file tests
 * build prefabs under FileScene.Prefabs, start the file with one category and one note, and open
 * it. They then drive the instantiated note with Host clicks and the Drag helper before checking
 * tints, toggles, slots and results.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuizTests
{
    /// <summary>
    /// Expected tints: green for a right answer, red for a wrong one, clear after a reset.
    /// </summary>
    static readonly Color Green = new Color(0, 1, 0, 0.1f), Red = new Color(1, 0, 0, 0.1f), Clear = new Color(0, 0, 0, 0);

    /// <summary>
    /// Places the children one under another, as the layout of their container would.
    /// </summary>
    static void Stack(Transform parent, float step)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            // Child i goes to y -step*i, so with step 50 the children sit at 0, -50 and -100,
            // standing in for a layout so that each click hits one button.
            parent.GetChild(i).localPosition = new Vector3(0, -step * i, 0);
        }
    }

    /// <summary>
    /// Presses at from, moves to to in steps while held, and releases there.
    /// </summary>
    static void Drag(Vector3 from, Vector3 to, int steps = 4)
    {
        Host.Press(from);
        for (int i = 1; i <= steps; i++)
        {
            // Each step moves by a fraction i/steps, so the last step lands exactly on to, and
            // every step gets its own frame.
            Input.mousePosition = Vector3.Lerp(from, to, i / (float)steps);
            Host.Frames();
        }
        Host.Release(to);
    }

    static Quiz_MPTest_Data.ButtonData Entry(string text, Quiz_MPTest_Data.ButtonData.STATE state) =>
        new Quiz_MPTest_Data.ButtonData { id = FileScene.Id(text), Text = text, expectedState = state };

    [Fact]
    public void AMultipleChoiceNoteInTheFileIsAnsweredWithTheMouse()
    {
        using FileScene s = new FileScene();
        GameObject button = Host.Ui("Answer", s.Prefabs.transform, 0, 0, 300, 40, typeof(Image));
        GameObject toggle = Host.Ui("Toggle", button.transform, 0, 0, 300, 40, typeof(Image), typeof(Toggle));
        button.Add<FileNote_Text>("TextList", new List<TMPro.TextMeshProUGUI> { Host.Text("Label", toggle.transform) },
            "ImageList", new List<Image> { button.GetComponent<Image>() });
        GameObject quiz = Host.Ui("MC", s.Prefabs.transform, 0, 0, 380, 300);
        quiz.Add<MCTest>("TextList", new List<TMPro.TextMeshProUGUI> { Host.Text("Question", quiz.transform) },
            "ButtonTarget", Host.Ui("Answers", quiz.transform, 0, 50, 300, 200).transform);
        FileCategoryData a = s.Category("A");
        // Anna is expected toggled, Karl untoggled, and Egal has state NONE.
        s.Start(a, s.Note<Quiz_MPTest_Data>(a, "Wer war es?", 300, "UI_Prefab", quiz, "Button_Prefab", button, "Button_List", new List<Quiz_MPTest_Data.ButtonData>
        {
            Entry("Anna", Quiz_MPTest_Data.ButtonData.STATE.TOOGLED), Entry("Karl", Quiz_MPTest_Data.ButtonData.STATE.UNTOOGLED),
            Entry("Egal", Quiz_MPTest_Data.ButtonData.STATE.NONE),
        }));
        s.File.OpenFile();
        MCTest mc = s.Shown_Category.ContentTarget.GetComponentInChildren<MCTest>();
        Assert.Equal("Wer war es? | Anna | Karl | Egal", Host.Texts(mc.transform));
        Stack(mc.ButtonTarget, 50);
        Image[] tints = mc.Button_List.Select(b => b.GetComponent<FileNote_Text>().ImageList[0]).ToArray();

        Host.Click(mc.Button_List[0]);
        Host.Click(mc.Button_List[1]);
        // The two clicks toggle Anna and Karl, and Egal stays off.
        Assert.Equal(new[] { true, true, false }, mc.Button_List.Select(b => b.GetComponentInChildren<Toggle>().isOn));
        mc.CheckQuiz();
        // Anna is toggled as expected and turns green, Karl is toggled against his expected state
        // and turns red, and Egal with NONE turns green. One red answer makes GetResult false.
        Assert.Equal(new[] { Green, Red, Green }, tints.Select(i => i.color));
        Assert.False(mc.GetResult());

        Host.Click(mc.Button_List[1]);
        // Untoggling Karl makes every answer match, so the result is true.
        Assert.True(mc.GetResult());
        mc.ResetResult();
        // ResetResult clears only the tints, and ResetQuiz then turns every toggle off, after
        // which Anna is off and the result is false.
        Assert.All(tints, i => Assert.Equal(Clear, i.color));
        mc.ResetQuiz();
        Assert.All(mc.Button_List, b => Assert.False(b.GetComponentInChildren<Toggle>().isOn));
        Assert.False(mc.GetResult());
    }

    [Fact]
    public void DragAndDropCardsIntoSlotsThenCheckAndReset()
    {
        using FileScene s = new FileScene();
        GameObject card = Host.Ui("Card", s.Prefabs.transform, 0, 0, 100, 40, typeof(Image), typeof(CanvasGroup));
        card.Add<FileNote_Text>("TextList", new List<TMPro.TextMeshProUGUI> { Host.Text("Label", card.transform) });
        card.Add<DragableUI>("Moveable", card.transform, "rect", card.transform, "canvasGroup", card.GetComponent<CanvasGroup>());
        GameObject note = Host.Ui("Quiz", s.Prefabs.transform, 0, 0, 600, 400, typeof(Image));
        RectTransform container = (RectTransform)Host.Ui("Container", note.transform, 0, 0, 600, 300).transform;
        ReferenceID[] slotIds = { FileScene.Id("s1"), FileScene.Id("s2"), FileScene.Id("s3") };
        List<DragableContainer_Quiz.SlotContainerSetting> slots = slotIds.Select((id, i) =>
        {
            // Slots sit at x -200, 0 and 200 and y 80 in the container, and each has a Color child
            // whose Image and CanvasGroup show the check result.
            GameObject slot = Host.Ui(id.name, container, -200 + 200 * i, 80, 120, 60, typeof(Image));
            GameObject color = Host.Ui("Color", slot.transform, 0, 0, 120, 60, typeof(Image), typeof(CanvasGroup));
            return new DragableContainer_Quiz.SlotContainerSetting { ID = id, Slot = slot.Add<SlotUI>("Target", slot.transform, "ColorTransform", color.transform) };
        }).ToList();
        note.Add<DragableContainer_Quiz>("TextList", new List<TMPro.TextMeshProUGUI> { Host.Text("Title", note.transform) }, "Container", container,
            "DragableSpawnContainer", Host.Ui("Spawn", container, 0, -80, 100, 40).transform, "OnDragContainer", container, "SlotDataList", slots);
        ReferenceID a = FileScene.Id("a"), b = FileScene.Id("b");
        FileCategoryData category = s.Category("A");
        // Every slot allows only card a, so b is wrong anywhere.
        s.Start(category, s.Note<DragableContentQuiz_data>(category, "Ordne zu", 400, "UI_Prefab", note, "DragablePrefab", card,
            "DragableData", new[] { a, b }.Select(id => new DragableContent_Data.DragableUIObjectData { ID = id, TextString_List = new List<string> { id.name } }).ToList(),
            "SlotSettings", slotIds.Select(id => new DragableContentQuiz_data.SlotContainerSetting { ID = id, Allowed_List = new List<ReferenceID> { a } }).ToList()));
        s.File.OpenFile();
        DragableContainer_Quiz quiz = s.Shown_Category.ContentTarget.GetComponentInChildren<DragableContainer_Quiz>();
        Transform cardA = quiz.DragableSpawnContainer.GetChild(0), cardB = quiz.DragableSpawnContainer.GetChild(1);
        Vector3 spawn = cardA.position;
        Assert.Equal("a | b | Ordne zu", Host.Texts(quiz.transform));
        SlotUI s1 = quiz.SlotDataList[0].Slot, s2 = quiz.SlotDataList[1].Slot;

        // Both cards spawn at one position, and this first drag takes cardB, the later child, and
        // snaps it onto s1.
        Drag(spawn, s1.transform.position);
        Assert.Equal(cardB, s1.SlotUsedBy);
        Assert.Equal(s1.transform.position, cardB.position);
        Drag(spawn, s1.transform.position);
        // Dropping cardA on the occupied s1 replaces cardB, which returns to the spawn container
        // and position.
        Assert.Equal(cardA, s1.SlotUsedBy);
        Assert.Equal((quiz.DragableSpawnContainer, spawn), (cardB.parent, cardB.position));

        // A drop on free space keeps the card where it was released, now under Container.
        Drag(spawn, spawn + new Vector3(150, 0, 0));
        Assert.Equal(quiz.Container, cardB.parent);
        Assert.Equal(spawn + new Vector3(150, 0, 0), cardB.position);
        // The 600 wide container and the 100 wide card allow a centre at most 250 right of spawn,
        // so this drop at +400 is pulled back in, while the y of +30 is kept.
        Drag(cardB.position, cardB.position + new Vector3(400, 30, 0), 8);
        Assert.True(quiz.CheckPosition((RectTransform)cardB));
        Assert.True(cardB.position.x < spawn.x + 300 && cardB.position.x >= spawn.x + 200);
        Assert.Equal(spawn.y + 30, cardB.position.y, 3);

        Drag(cardB.position, s2.transform.position);
        // s1 holds the allowed cardA and turns green, s2 holds cardB and turns red, and the empty
        // s3 is red as well.
        quiz.CheckResult();
        Assert.Equal(new[] { Green, Red, Red }, quiz.SlotDataList.Select(x => x.Slot.ColorTransform.GetComponent<Image>().color));
        Assert.All(quiz.SlotDataList, x => Assert.Equal(1, x.Slot.ColorTransform.GetComponent<CanvasGroup>().alpha));

        quiz.ResetResult();
        // ResetResult empties each slot, hides each overlay and returns both cards to spawn.
        Assert.All(quiz.SlotDataList, x => Assert.Equal((null, 0f), (x.Slot.SlotUsedBy, x.Slot.ColorTransform.GetComponent<CanvasGroup>().alpha)));
        Assert.All(new[] { cardA, cardB }, c => Assert.Equal((quiz.DragableSpawnContainer, spawn), (c.parent, c.position)));
    }

    [Fact]
    public void ACardIsInsideOnlyWithAllCornersInTheContainerOnTheCheckedAxes()
    {
        GameObject note = Host.Go("Note", null);
        // The container spans x -100 to 100 and y -50 to 50, and the card is 40 by 20.
        DragableContainer quiz = note.Add<DragableContainer>("Container", Host.Ui("Container", note.transform, 0, 0, 200, 100).transform);
        RectTransform card = (RectTransform)Host.Ui("Card", quiz.Container, 0, 0, 40, 20).transform;
        (Vector3 at, bool all, bool x, bool y)[] cases =
        {
            (new Vector3(0, 0, 0), true, true, true), (new Vector3(90, 0, 0), false, false, true), (new Vector3(0, 45, 0), false, true, false),
            (new Vector3(-90, -45, 0), false, false, false),
        };
        // At x 90 the card spans 70 to 110 and X fails, at y 45 it spans 35 to 55 and Y fails, and
        // CheckPosition needs both axes to pass.
        foreach ((Vector3 at, bool all, bool x, bool y) in cases)
        {
            card.localPosition = at;
            Assert.Equal((all, x, y), (quiz.CheckPosition(card), quiz.CheckPositionX(card), quiz.CheckPositionY(card)));
        }
        // The note is not under any scene root, so the test destroys it itself.
        Object.DestroyImmediate(note);
    }
}
