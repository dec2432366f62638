using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// An inactive scene under a canvas: a MainCamera looking along +z (screen pixels are world x and y)
/// and an EventSystem; a test adds its objects, then activates root.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly GameObject root = Host.Go("Scene", null);
    protected readonly Camera cam;
    protected readonly Transform prefabs;

    protected SceneTest()
    {
        root.SetActive(false);
        root.AddComponent<Canvas>();
        cam = Host.Go("Camera", root.transform).Add<Camera>();
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -500);
        Host.Go("EventSystem", root.transform, typeof(EventSystem), typeof(LewdInputModule));
        prefabs = Host.Go("Prefabs", root.transform).transform;
        prefabs.gameObject.SetActive(false);
    }

    /// <summary>
    /// A button prefab: an Image and a Button with a text child.
    /// </summary>
    protected GameObject ButtonPrefab()
    {
        GameObject button = Host.Ui("Button", prefabs, 0, 0, 160, 40, typeof(Image), typeof(Button));
        Host.Text("Label", button.transform);
        return button;
    }

    /// <summary>
    /// An EventContainer on go with one T event per name.
    /// </summary>
    protected static (EventContainer, Dictionary<string, ReferenceID>) Events<T>(GameObject go, params string[] names) where T : Registerable
    {
        Dictionary<string, ReferenceID> ids = names.ToDictionary(e => e, FileScene.Id);
        return (go.Add<EventContainer>("GUID_RegisterableEvent_List", names.Select(e => FileScene.Entry(ids[e], Host.Asset<T>(e))).ToList()), ids);
    }

    protected static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);

    public void Dispose()
    {
        Input.SetMouseButton(0, false);
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Mouse Y", 0);
        UnityEngine.Object.DestroyImmediate(root);
        Host.Frames();
    }
}
