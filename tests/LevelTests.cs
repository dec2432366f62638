/*
 * Drives the level file in a FileScene. Three collections of notes, each holding a category, a
 * level note, a start button and a back button, are given to a LevelManager, which swaps the shown
 * collection on ShowPrev, ShowNext and ShowPage. The test then checks that the buttons on a page
 * carry that page's LevelData, that loading through them, the level note or SceneManagerReference
 * changes the active scene, and that both ExitGame methods raise Application.quitting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
    [Fact]
    public void TheLevelFileSwapsCollectionsAndLoadsTheLevelsScene()
    {
        using FileScene s = new FileScene(typeof(FileCategory_Level));
        // The level category gets a button target and one page space before the file starts.
        s.CategoryPrefab.GetComponent<FileCategory_Level>().With("SceneButtonTarget", Host.Ui("Buttons", s.CategoryPrefab.transform, 0, -250, 300, 50).transform,
            "PageList", new List<FileCategory.PageContentSpace> { new FileCategory.PageContentSpace() });
        int pressed = 0;
        List<LevelData> levels = new List<LevelData>();
        List<FileNote_Collection_Data> collections = Enumerable.Range(0, 3).Select(i =>
        {
            FileCategoryData category = s.Category("Level " + i, s.LeftSide);
            levels.Add(Host.Asset<LevelData>("L" + i, "Scene", new SceneReference { ScenePath = $"Assets/Scenes/Level{i}.unity" }));
            FileNote_Button_Data start = s.Note<FileNote_Button_Data>(category, "Start " + i, 40, "UI_Prefab", s.NotePrefab(40, typeof(FileNote_Button)));
            // Counts presses of each start button, so the later Trigger call can be checked.
            start.EventOnButtonPress.AddListener(() => pressed++);
            return Host.Asset<FileNote_Collection_Data>("c" + i, "Collection", new List<FileNote_Base_Data>
            {
                category, s.Note<FileNote_Level_Data>(category, "Fall " + i, 100, "UI_Prefab", s.NotePrefab(100, typeof(FileNote_Level)), "LevelData", levels[i]),
                start, s.Note<FileNote_Button_Data>(category, "Zurueck", 40, "UI_Prefab", s.NotePrefab(40, typeof(FileNote_Button))),
            });
        }).ToList();
        GameObject go = Host.Go("Levels", s.Root.transform, typeof(SceneLoadManager), typeof(SceneManagerReference), typeof(MethodCollection));
        LevelManager manager = go.Add<LevelManager>("levelData", collections, "File_go", s.FileData, "EventOpenRef", s.Open);
        s.Start();

        // Traced with shown: opening shows collection 0, ShowPrev wraps to 2, ShowNext wraps to 0
        // and then goes to 1, ShowPage(2) jumps to 2, and ShowNext wraps to 0, so paging wraps at
        // both ends.
        Action[] steps = { () => Host.Click(s.Buttons["open"]), manager.ShowPrev, manager.ShowNext, manager.ShowNext, () => manager.ShowPage(2), manager.ShowNext };
        int[] shown = { 0, 2, 0, 1, 2, 0 };
        for (int i = 0; i < steps.Length; i++)
        {
            steps[i]();
            Host.Frames(3);
            Assert.Equal($"Fall {shown[i]} | Level {shown[i]} | Start {shown[i]} | Zurueck", Host.Texts(s.Page.TargetLeft));
        }

        manager.ShowPage(1);
        Host.Frames(3);
        FileNote_Button[] buttons = s.Page.TargetLeft.GetComponentsInChildren<FileNote_Button>();
        // Every button on the page, including the back button, carries the shown collection's
        // LevelData.
        Assert.All(buttons, b => Assert.Equal(levels[1], b.Leveldata));
        buttons[0].Trigger();
        Assert.Equal(1, pressed);
        buttons[1].LoadLevelData();
        // The scene path comes from the LevelData's SceneReference.
        Assert.Equal("Assets/Scenes/Level1.unity", SceneManager.GetActiveScene().path);
        go.GetComponent<SceneManagerReference>().LoadLevel(levels[2]);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        // The level note of page 1 loads Level1 again after the switch to Level2.
        s.Page.TargetLeft.GetComponentInChildren<FileNote_Level>().LoadLevel();
        Assert.Equal("Assets/Scenes/Level1.unity", SceneManager.GetActiveScene().path);

        int quits = 0;
        Action quit = () => quits++;
        // The handler is removed before the assertion so it does not outlive the test.
        Application.quitting += quit;
        go.GetComponent<SceneManagerReference>().ExitGame();
        go.GetComponent<MethodCollection>().ExitGame();
        Application.quitting -= quit;
        Assert.Equal(2, quits);
    }
}
