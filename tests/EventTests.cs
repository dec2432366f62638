/*
 * Tests the event plumbing: EventContainer copies of registerable event assets, the components
 * that react to those events, PairContainer lookups, and GlobalVariableEventTrigger, which
 * compares scriptable variables and fires true or false events. Objects are built under the shared
 * root and start running once root is activated. Counters are compared as tuples so one assert
 * checks several listeners at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using CHECK = GlobalVariableEventTrigger.CHECK;

public class EventTests : SceneTest
{
    [Fact]
    public void EachContainerHandsOutItsOwnCopiesOfTheEvents()
    {
        // Both containers list the same Registerable_Action asset under id, plus a
        // Registerable_Selectable_Action under selectable.
        ReferenceID id = FileScene.Id("e"), selectable = FileScene.Id("s");
        Registerable_Action shared = Host.Asset<Registerable_Action>("e");
        EventContainer[] containers = Enumerable.Range(0, 2).Select(i => Host.Go("C" + i, root.transform).Add<EventContainer>("GUID_RegisterableEvent_List",
            new List<EventContainer.Reference_RegisterableEvent> { FileScene.Entry(id, shared), FileScene.Entry(selectable, Host.Asset<Registerable_Selectable_Action>("s")) })).ToArray();
        GameObject go = containers[0].gameObject;
        go.Add<ConsoleMessageOnEvent>("EventContainer", containers[0], "Message", "Spur gefunden", "Id", selectable);
        UnityEventOnEvent forward = go.Add<UnityEventOnEvent>("Container", containers[0], "TriggerEvent", id);
        int heard = 0, forwarded = 0;
        forward.Event.AddListener(() => forwarded++);
        root.SetActive(true);
        Host.Frames();
        // This listener sits on container 1's copy of the event, so firing container 0 must not
        // reach it.
        containers[1].GetEvent<Registerable_Action>(id).OnTrigger += () => heard++;

        containers[0].TriggerEvent(id);
        // (0, 1): container 0's trigger reaches its own forwarder but not container 1's copy.
        Assert.Equal((0, 1), (heard, forwarded));
        forward.enabled = false;
        containers[0].TriggerEvent(id);
        containers[1].TriggerEvent(id);
        // With the forwarder disabled it ignores container 0's trigger, while container 1's
        // trigger reaches heard.
        Assert.Equal((1, 1), (heard, forwarded));
        // The shared asset itself never got a listener, and an id not listed gives null.
        Assert.Null(shared.OnTrigger);
        Assert.Null(containers[0].GetEvent(FileScene.Id("missing")));

        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        // Console output is captured to read the message ConsoleMessageOnEvent writes for the
        // selectable event.
        Console.SetOut(log);
        containers[0].TriggerEvent(selectable);
        Console.SetOut(console);
        Assert.Equal("Spur gefunden", log.ToString().Trim());

        PairContainer pairs = go.Add<PairContainer>("PairList", new List<PairContainer.Pair> { new PairContainer.Pair { ID = id, Go = go } });
        // GetPair gives the listed object for a known id and null for one not in PairList.
        Assert.Equal((go, null), (pairs.GetPair(id), pairs.GetPair(selectable)));
    }

    [Fact]
    public void AVariableChangeFiresTheTriggerUntilItRunsOut()
    {
        ScriptableVariable_Float number = Host.Asset<ScriptableVariable_Float>("n");
        ScriptableVariable_Bool flag = Host.Asset<ScriptableVariable_Bool>("b");
        // Fires true only when 2 < number < 50 and flag is true; remainingTrigger 3 allows three
        // firings in all, true and false alike.
        GlobalVariableEventTrigger trigger = Host.Go("Trigger", root.transform).Add<GlobalVariableEventTrigger>("UseTrueCheck", true, "UseFalseCheck", true,
            "remainingTrigger", 3, "CheckList", new List<GlobalVariableEventTrigger.Check>
            {
                new GlobalVariableEventTrigger.Check { VariableData = number, usedCheck = CHECK.BIGGER, checkFloat = 2 },
                new GlobalVariableEventTrigger.Check { VariableData = number, usedCheck = CHECK.SMALLER, checkFloat = 50 },
                new GlobalVariableEventTrigger.Check { VariableData = flag, usedCheck = CHECK.EQUAL, checkBool = true },
            });
        // checkFloat stays 0, so number < 0 fails for every value used here and OnFalseCheck fires
        // on each evaluation, with no limit.
        GlobalVariableEventTrigger unlimited = Host.Go("Unlimited", root.transform).Add<GlobalVariableEventTrigger>("UseFalseCheck", true,
            "CheckList", new List<GlobalVariableEventTrigger.Check> { new GlobalVariableEventTrigger.Check { VariableData = number, usedCheck = CHECK.SMALLER } });
        int yes = 0, no = 0, always = 0;
        unlimited.OnFalseCheck.AddListener(() => always++);
        trigger.OnTrueCheck.AddListener(() => yes++);
        trigger.OnFalseCheck.AddListener(() => no++);
        root.SetActive(true);
        // Activation evaluates once: number starts at 0, so the false event fires and one firing
        // is used.
        Assert.Equal((0, 1), (yes, no));

        number.Set(3);
        flag.SetVariable(true);
        // Set(3) still fails on the flag (no = 2), then the flag makes all three checks pass (yes
        // = 1); that third firing leaves 0.
        Assert.Equal((1, 2, 0), (yes, no, trigger.remainingTrigger));
        number.Add(-2);
        number.Set(5);
        // The trigger is spent, so -2 and 5 change nothing; unlimited ran on activation and on
        // each of the three number changes, 4 in all, and skips the flag change because it checks
        // only number.
        Assert.Equal((1, 2, 4), (yes, no, always));
    }

    [Fact]
    public void ChecksCompareByTheVariablesType()
    {
        ScriptableVariable_Float number = Host.Asset<ScriptableVariable_Float>("n");
        ScriptableVariable_Bool flag = Host.Asset<ScriptableVariable_Bool>("b");
        ScriptableVariable_String text = Host.Asset<ScriptableVariable_String>("s");
        int changes = 0;
        text.onChanged += () => changes++;
        text.Value = "x";
        number.Value = 2;
        // Builds a one-off check and evaluates it at once.
        bool Check(ScriptableVariable_Base_Data v, CHECK check, float f = 0, bool b = false, string t = null) =>
            new GlobalVariableEventTrigger.Check { VariableData = v, usedCheck = check, checkFloat = f, checkBool = b, checkString = t }.CheckResult();

        // With number 2, flag false and text "x": a null variable passes, numbers follow plain
        // comparisons, flag SMALLER gives false, and for text EQUAL against null and BIGGER_EQUAL
        // against "x" both give false.
        Assert.Equal(new[] { true, false, true, false, true, true, false, true, false, false, true, false, false },
            new[]
            {
                Check(null, CHECK.BIGGER), Check(number, CHECK.EQUAL, 3), Check(number, CHECK.NOT_EQUAL, 3), Check(number, CHECK.SMALLER, 2),
                Check(number, CHECK.SMALLER_EQUAL, 2), Check(number, CHECK.BIGGER_EQUAL, 2), Check(number, CHECK.BIGGER, 2),
                Check(flag, CHECK.NOT_EQUAL, b: true), Check(flag, CHECK.SMALLER), Check(text, CHECK.EQUAL),
                Check(text, CHECK.EQUAL, t: "x"), Check(text, CHECK.NOT_EQUAL, t: "x"), Check(text, CHECK.BIGGER_EQUAL, t: "x"),
            });
        // Only the text assignment raised onChanged; evaluating the checks raised nothing.
        Assert.Equal(1, changes);
    }
}
