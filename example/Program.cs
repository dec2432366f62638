using System;
using UnityEngine;

/// <summary>
/// The start: builds the case file scene as a loaded game holds it, then plays a user's session and
/// prints what the screen shows after each step.
/// </summary>
public static class Program
{
    public static void Main()
    {
        using FileScene scene = new FileScene();
        FileCategoryData people = scene.Category("Personen"), places = scene.Category("Orte");
        FileNote_Standard_Data found = scene.Note<FileNote_Standard_Data>(places, "Fussspur am Fenster", 200, "OrderPriority", 2);
        FileNote_Standard_Data letter = scene.Note<FileNote_Standard_Data>(places, "Brief an Anna", 200, "OrderPriority", 3, "MessageOnCollect", true,
            "Notification", Host.Asset<Notification_Simple_Data>("letter", "Header", "Ein Brief", "Desc", "Jemand hat Anna geschrieben."));
        ReferenceID foundEvent = scene.Collector("found", found), letterEvent = scene.Collector("letter", letter);
        scene.Start(people, places,
            scene.Note<FileNote_Standard_Data>(people, "Anna Berger, Zeugin", 200, "OrderPriority", 1),
            scene.Note<FileNote_Standard_Data>(people, "Karl Berger, Bruder", 200, "OrderPriority", 2),
            scene.Note<FileNote_Standard_Data>(people, "Unbekannter Mann", 200, "OrderPriority", 3),
            scene.Note<FileNote_Standard_Data>(places, "Das Haus am See", 200, "OrderPriority", 1));

        Step(scene, "click Open", () => Host.Click(scene.Buttons["open"]));
        for (int i = 0; i < 3; i++)
        {
            Step(scene, "click Next", () => Host.Click(scene.Buttons["next"]));
        }
        Step(scene, "click Prev", () => Host.Click(scene.Buttons["prev"]));
        Step(scene, "the found event fires", () => scene.World.TriggerEvent(foundEvent));
        Step(scene, "the found event fires again", () => scene.World.TriggerEvent(foundEvent));
        Step(scene, "2.5 s later", () => Host.Wait(2.5f));
        Step(scene, "the letter event fires", () => scene.World.TriggerEvent(letterEvent));
        Step(scene, "click the notification's button", () => Host.Click(scene.Message.ButtonTarget.GetChild(0)));
        Step(scene, "click Close", () => Host.Click(scene.Buttons["close"]));
    }

    static void Step(FileScene scene, string what, Action action)
    {
        Console.WriteLine("> " + what);
        action();
        Host.Frames(3);
        Console.Write(scene.Screen());
    }
}
