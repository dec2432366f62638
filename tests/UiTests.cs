/*
 * Exercises in-game UI components inside a scene that each test builds under a shared root,
 * activates, then drives by calling methods and advancing frames or seconds through Host. Each
 * test wires components through serialized fields set by name with Add, hooks listeners onto their
 * events to record what fired, and asserts on resulting transforms, alpha, font state and event
 * order. Timings in the waits are chosen against the tween durations configured in the setup, so a
 * wait shorter than a duration checks a midpoint and a longer one checks the end state.
 */
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class UiTests : SceneTest
{
    [Fact]
    public void AViewReferenceShowsAndHidesItsEnabledViewsAndTheirParts()
    {
        UI_View_Reference fileUi = Host.Asset<UI_View_Reference>("file");
        GameObject a = Host.Ui("A", root.transform, 0, 0, 100, 100, typeof(CanvasGroup));
        // View A starts hidden and view B is left at its defaults; both share the same reference
        // asset, so the controller's toggle reaches them through that asset.
        UI_View viewA = a.Add<UI_View>("Reference", fileUi, "StartHidden", true), viewB = Host.Go("B", root.transform).Add<UI_View>("Reference", fileUi);
        GameObject vcam = Host.Go("VCam", a.transform, typeof(CinemachineVirtualCamera));
        a.Add<UI_View_Camera>("view", viewA);
        CanvasGroup group = a.GetComponent<CanvasGroup>();
        GroupCanvasAnimation fade = a.Add<GroupCanvasAnimation>("group", group);
        DOTweenAnimation move = Host.Go("Moving", a.transform).Add<DOTweenAnimation>("endValue", new Vector3(0, 100, 0), "duration", 0.5f);
        UI_View_Animation animation = a.Add<UI_View_Animation>("ShowAnimation_List", new List<DOTweenAnimation> { move });
        viewA.OnShowEvent.AddListener(fade.Show);
        viewA.OnShowEvent.AddListener(animation.Show);
        viewA.OnHideEvent.AddListener(fade.Hide);
        int hiddenB = 0;
        viewB.OnHideEvent.AddListener(() => hiddenB++);
        IngameUIController ui = Host.Go("UI", root.transform).Add<IngameUIController>("FileUI", fileUi);
        root.SetActive(true);
        Host.Frames(2);
        // Two frames after activation A's camera is off and its group ignores raycasts, yet B's
        // hide event has not fired.
        Assert.Equal((false, false, 0), (vcam.activeSelf, group.blocksRaycasts, hiddenB));
        Host.Wait(0.5f);
        Assert.Equal(0, group.alpha);

        // Disabling B keeps it out of the toggles below, which the final zero for hiddenB confirms
        // across both a show and a hide.
        viewB.enabled = false;
        ui.ToggleFile();
        Host.Frames(2);
        // An alpha strictly between 0 and 1 two frames after toggling shows the fade is tweened
        // rather than snapped.
        Assert.True(group.alpha > 0 && group.alpha < 1);
        Host.Wait(0.5f);
        Assert.Equal((true, 1f, true), (vcam.activeSelf, group.alpha, group.blocksRaycasts));
        // The 0.5 s wait matches the move tween's duration, so the child should sit at its
        // configured end value of (0, 100, 0).
        Near(new Vector3(0, 100, 0), move.transform.localPosition);
        ui.ToggleFile();
        Host.Wait(0.5f);
        Assert.Equal((false, 0f, false, 0), (vcam.activeSelf, group.alpha, group.blocksRaycasts, hiddenB));
    }

    [Fact]
    public void ClusteredAnimationsPlayForwardAndBack()
    {
        ClusteredDoPlayAnimation cluster = Host.Go("Cluster", root.transform).Add<ClusteredDoPlayAnimation>();
        Transform moving = Host.Go("Moving", cluster.transform).Add<DOTweenAnimation>("endValue", new Vector3(50, 0, 0), "duration", 0.5f).transform;
        root.SetActive(true);
        // Tweens are searched only after activation so the child animation exists when the cluster
        // collects it.
        cluster.SearchForTweens();
        // Each expected position pairs with the step at the same index: forward reaches (50, 0,
        // 0), backwards returns to zero, and forward reaches (50, 0, 0) again.
        Vector3[] expected = { new Vector3(50, 0, 0), Vector3.zero, new Vector3(50, 0, 0) };
        UnityAction[] steps = { cluster.DoForward, cluster.DoBackwards, cluster.DoForward };
        for (int i = 0; i < steps.Length; i++)
        {
            steps[i]();
            Host.Wait(0.5f);
            Near(expected[i], moving.localPosition);
        }
        // After one search and three plays the list still holds only the single child tween.
        Assert.Single(cluster.TweenList_temp);
    }

    [Fact]
    public void HoveringAButtonGrowsItsFontAndLeavingShrinksIt()
    {
        TextMeshProUGUI text = Host.Text("Label", root.transform);
        text.fontSize = 24;
        ButtonAnimation hover = text.gameObject.Add<ButtonAnimation>("Text", text, "Underline", true);
        root.SetActive(true);
        Host.Frames();
        hover.OnHoverStart();
        Host.Wait(0.15f);
        // At 0.15 s the size is between 24 and 26, so the grow is still in progress; by 0.35 s it
        // reaches 26 with underline applied.
        Assert.True(text.fontSize > 24 && text.fontSize < 26);
        Host.Wait(0.2f);
        Assert.Equal((26f, FontStyles.Underline), (text.fontSize, text.fontStyle));
        hover.OnHoverEnd();
        Host.Wait(0.35f);
        // Leaving restores both the original size of 24 and normal style, so underline is removed
        // as well as the size reset.
        Assert.Equal((24f, FontStyles.Normal), (text.fontSize, text.fontStyle));
    }

    [Fact]
    public void PointOfInterestButtonsRunTheirEventsAndHide()
    {
        Sprite icon = Sprite.Create("icon");
        List<int> ran = new List<int>();
        UnityEvent[] events = { new UnityEvent(), new UnityEvent() };
        events[0].AddListener(() => ran.Add(0));
        events[1].AddListener(() => ran.Add(1));
        GameObject go = Host.Ui("POI", root.transform, 500, 300, 200, 200);
        PointOfInterest poi = go.Add<PointOfInterest>("ButtonPrefab", ButtonPrefab(), "mainSprite", icon,
            "mainImage", Host.Ui("Main", go.transform, 0, 100, 50, 50, typeof(Image)).GetComponent<Image>(), "target", Host.Ui("Buttons", go.transform, 0, 0, 160, 40).transform,
            "ButtonList", new List<PointOfInterest.PointOfInterestButton>
            {
                new PointOfInterest.PointOfInterestButton { displayText = "Ansehen", image = icon, OnClickList = new List<UnityEvent> { events[0] } },
                new PointOfInterest.PointOfInterestButton { displayText = "Gehen", OnClickList = new List<UnityEvent> { events[1] } },
            });
        int allHidden = 0;
        poi.OnEveryButtonHidden.AddListener(() => allHidden++);
        root.SetActive(true);
        Host.Frames();
        Assert.Equal("Ansehen | Gehen", Host.Texts(poi.target));
        // The second entry has no image, so its button's sprite stays null while the first uses
        // the icon.
        Assert.Equal((icon, icon, null), (poi.mainImage.sprite, poi.target.GetChild(0).GetComponent<Image>().sprite, poi.target.GetChild(1).GetComponent<Image>().sprite));

        Host.Click(poi.target);
        poi.HideButton(1);
        Host.Click(poi.target);
        // The first click runs the second button's event, and once that button is hidden the same
        // click reaches the first, giving the order 1 then 0.
        Assert.Equal(new[] { 1, 0 }, ran);
        // Hiding one of two buttons deactivates only that button and does not fire
        // OnEveryButtonHidden.
        Assert.Equal((true, false, 0), (poi.target.GetChild(0).gameObject.activeSelf, poi.target.GetChild(1).gameObject.activeSelf, allHidden));
        poi.HideButton(0);
        // Hiding the last visible button fires OnEveryButtonHidden exactly once and deactivates
        // the whole point-of-interest object.
        Assert.Equal((1, false), (allHidden, go.activeSelf));
    }

    [Fact]
    public void TheActionBubbleShowsItsEntriesAndRunsTheClickedOne()
    {
        Sprite icon = Sprite.Create("icon");
        List<string> ran = new List<string>();
        ActionBubble bubble = Host.Go("Bubble", root.transform).Add<ActionBubble>("ActionPrefab", ButtonPrefab(),
            "Target", Host.Ui("Actions", root.transform, 600, 300, 200, 100).transform, "ActionList", new[] { "Nehmen", "Lesen" }.Select(text =>
            {
                ActionBubble.ActionBubbleAction action = new ActionBubble.ActionBubbleAction { Text = text, Sprite = text == "Lesen" ? icon : null, OnTrigger = new UnityEvent() };
                action.OnTrigger.AddListener(() => ran.Add(text));
                return action;
            }).ToList());
        bubble.OnShow.AddListener(() => ran.Add("show"));
        bubble.OnClose.AddListener(() => ran.Add("close"));
        root.SetActive(true);
        Host.Frames();
        Assert.Equal("Nehmen | Lesen", Host.Texts(bubble.Target));
        Assert.Equal(new[] { null, icon }, bubble.Target.GetComponentsInChildren<Image>().Select(i => i.sprite));

        bubble.Show();
        Host.Click(bubble.Target);
        // Shifting the second entry 50 units down changes which entry the next click reaches, so
        // Lesen runs first and Nehmen second.
        bubble.Target.GetChild(1).localPosition = new Vector3(0, -50, 0);
        Host.Click(bubble.Target);
        bubble.Hide();
        // Show and close events bracket the two clicked actions in the recorded order.
        Assert.Equal(new[] { "show", "Lesen", "Nehmen", "close" }, ran);
    }
}
