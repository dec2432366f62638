/*
 * Drives the case file through a FileScene harness: each test builds categories and notes, starts
 * the scene, then presses named buttons or calls the file object directly and checks what is
 * shown. Notes are handed in out of order and must come back sorted by their OrderPriority value.
 * Shown packs the open category's title, its note texts and the page counter into one string, so a
 * whole page is checked by one assert. The last tests collect notes through world events and check
 * the notifications that follow.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CaseFileTests
{
    /// <summary>
    /// Every note made here carries an OrderPriority, which the paging tests rely on for sorting;
    /// height defaults to 200.
    /// </summary>
    static FileNote_Standard_Data Note(FileScene s, FileCategoryData category, string text, int order, float height = 200) =>
        s.Note<FileNote_Standard_Data>(category, text, height, "OrderPriority", order);

    /// <summary>
    /// Two notes on a page read as "a1 | a2", and a category without notes leaves an empty middle,
    /// as in "E:  2/3".
    /// </summary>
    static string Shown(FileScene s) =>
        $"{s.Shown_Category.TextList[0].text}: {Host.Texts(s.Shown_Category.ContentTarget)} {s.Count.CurrentPageText.text}/{s.Count.TotalPageText.text}";

    static void Press(FileScene s, string button) => Host.Click(s.Buttons[button]);

    [Fact]
    public void OpeningThenPagingWalksThroughTheCategoriesBothWays()
    {
        using FileScene s = new FileScene();
        FileCategoryData a = s.Category("A"), b = s.Category("B");
        // Notes go in as a1, a3, a2 and must come out in OrderPriority order; before opening,
        // nothing is shown.
        s.Start(a, b, Note(s, a, "a1", 1), Note(s, a, "a3", 3), Note(s, a, "a2", 2), Note(s, b, "b1", 1));
        Assert.Empty(s.Shown);

        Press(s, "open");
        Assert.True(s.IsOpen);
        // a1 and a2 share page 1, a3 spills to page 2 and category B is page 3, so the counter
        // runs over all categories together, not per category.
        Assert.Equal("A: a1 | a2 1/3", Shown(s));
        string[] expected = { "A: a3 2/3", "B: b1 3/3", "A: a1 | a2 1/3" };
        // Three presses of next go to pages 2, 3 and back to 1, so next wraps from the last page
        // to the first.
        foreach (string page in expected)
        {
            Press(s, "next");
            Assert.Equal(page, Shown(s));
        }
        // From page 1, prev wraps to the last page (3), then steps back to 2.
        Press(s, "prev");
        Assert.Equal("B: b1 3/3", Shown(s));
        Press(s, "prev");
        Assert.Equal("A: a3 2/3", Shown(s));
        Press(s, "close");
        Assert.False(s.IsOpen);
    }

    [Fact]
    public void ACategoryWithoutNotesCountsAsOnePage()
    {
        using FileScene s = new FileScene();
        FileCategoryData a = s.Category("A"), empty = s.Category("E"), b = s.Category("B");
        // The empty category E still takes a page of its own, so three categories with two notes
        // give 3 pages.
        s.Start(a, empty, b, Note(s, a, "a1", 1), Note(s, b, "b1", 1));

        Press(s, "open");
        Assert.Equal("A: a1 1/3", Shown(s));
        Press(s, "next");
        // Title, colon, then an empty note list, hence the two spaces before the counter.
        Assert.Equal("E:  2/3", Shown(s));
        Press(s, "next");
        Assert.Equal("B: b1 3/3", Shown(s));
    }

    [Fact]
    public void ANoteThatFillsThePageExactlyStaysOnItAndATallerOneOpensNoEmptyPage()
    {
        using FileScene s = new FileScene();
        FileCategoryData a = s.Category("A");
        // Heights 600, 300, 200, 500: a0 stands alone, a1 and a2 (500 together) share page 2 and
        // a3 starts page 3, giving 3 pages and no blank one.
        s.Start(a, Note(s, a, "a0", 0, 600), Note(s, a, "a1", 1, 300), Note(s, a, "a2", 2, 200), Note(s, a, "a3", 3, 500));

        // OpenFile and NextPage are called on the file directly here instead of through the
        // buttons.
        s.File.OpenFile();
        Assert.Equal("A: a0 1/3", Shown(s));
        s.File.NextPage();
        Assert.Equal("A: a1 | a2 2/3", Shown(s));
        s.File.NextPage();
        Assert.Equal("A: a3 3/3", Shown(s));
    }

    [Fact]
    public void ShowCategoryAndTheLeftSideCategory()
    {
        using FileScene s = new FileScene();
        FileCategoryData a = s.Category("A"), b = s.Category("B"), left = s.Category("Left", s.LeftSide);
        s.Start(a, b, left, Note(s, a, "a1", 1), Note(s, b, "b1", 1), Note(s, left, "l1", 1));

        // ShowCategory jumps straight to B, while the category made with s.LeftSide is drawn under
        // the page's left target with its own note.
        s.File.ShowCategory(b);
        Assert.Equal("B", s.Shown_Category.TextList[0].text);
        FileCategory onLeft = s.Page.TargetLeft.GetComponentInChildren<FileCategory>();
        Assert.Equal("Left: l1", onLeft.TextList[0].text + ": " + Host.Texts(onLeft.ContentTarget));
        Assert.Equal(2, s.Page.FileCategory_List.Count);
    }

    [Fact]
    public void ACollectedNoteIsAddedOnceAndAnnounced()
    {
        using FileScene s = new FileScene();
        FileCategoryData a = s.Category("A");
        Notification_Simple_Data message = Host.Asset<Notification_Simple_Data>("m", "Header", "Ein Brief", "Desc", "Lies ihn.");
        ReferenceID found = s.Collector("found", Note(s, a, "found", 2));
        ReferenceID letter = s.Collector("letter", s.Note<FileNote_Standard_Data>(a, "letter", 100, "MessageOnCollect", true, "Notification", message));
        s.Start(a, Note(s, a, "a1", 1));

        // The same collector event fires twice; the note must be added only once, and after a1
        // because of its order 2.
        s.World.TriggerEvent(found);
        s.World.TriggerEvent(found);
        Host.Frames(3);
        Assert.Equal(new[] { "a1", "found" }, s.Page.FileCategory_List[0].ContentList.Select(n => n.name));
        // Collecting shows the hint view alone; it is still there after 2.3 s and gone after 2.6
        // s.
        Assert.Equal(new[] { s.Hint.View }, s.Shown);
        Assert.Equal("Hinweis", s.Hint.TextList[0].text);
        Host.Wait(2.3f);
        Assert.Contains(s.Hint.View, s.Shown);
        Host.Wait(0.3f);
        Assert.Empty(s.Shown);

        s.World.TriggerEvent(letter);
        // The letter note has MessageOnCollect with a notification, so collecting it opens the
        // message view with header, description and one button, and clicking that button closes
        // it.
        Host.Wait(5);
        Assert.Equal(new[] { s.Message.View }, s.Shown);
        Assert.Equal("Ein Brief | Lies ihn. | OK-", Host.Texts(s.Message.transform));
        Host.Click(s.Message.ButtonTarget.GetChild(0));
        Assert.Empty(s.Shown);
    }

    [Fact]
    public void AButtonNotificationRunsItsButtonsAndShowsTheNextOne()
    {
        using FileScene s = new FileScene();
        s.Start();
        int runs = 0;
        UnityEvent buttonEvent = new UnityEvent();
        // runs tells the two button hooks apart: the action adds 1, the UnityEvent adds 10.
        buttonEvent.AddListener(() => runs += 10);
        Notification_Button_Data yes = Host.Asset<Notification_Button_Data>("yes", "ButtonText", "Ja",
            "NextNotification", Host.Asset<Notification_Simple_Data>("thanks", "Header", "Danke", "Desc", "Gut."));
        yes.ButtonAction_List.Add(() => runs++);
        yes.ButtonEvent_List.Add(buttonEvent);
        Host.Asset<Notification_WithButton_Data>("ask", "Header", "Frage", "Desc", "Hilfst du?",
            "ButtonList", new List<Notification_Button_Data> { yes, Host.Asset<Notification_Button_Data>("no", "ButtonText", "Nein") }).Show();
        Host.Frames(2);
        // The buttons follow the header and description in ButtonList order.
        Assert.Equal("Frage | Hilfst du? | Ja | Nein", Host.Texts(s.Message.transform));

        // Laid out side by side, as the button row's layout would.
        s.Message.ButtonTarget.GetChild(1).localPosition = new Vector3(200, 0, 0);
        Host.Click(s.Message.ButtonTarget.GetChild(0));
        Host.Frames();
        // 11 means the yes button ran its action once and its event once, and the no button ran
        // nothing.
        Assert.Equal(11, runs);
        // The yes button's NextNotification then takes over the same message view.
        Assert.Equal(new[] { s.Message.View }, s.Shown);
        Assert.Equal("Danke | Gut. | OK-", Host.Texts(s.Message.transform));
    }
}
