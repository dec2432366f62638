using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds scene objects and assets as a loaded scene holds them, runs frames and
/// plays the mouse.
/// </summary>
public static class Host
{
    public static GameObject Go(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        foreach (Type type in components)
        {
            go.AddComponent(type);
        }
        return go;
    }

    public static GameObject Ui(string name, Transform parent, float x, float y, float width, float height, params Type[] components)
    {
        GameObject go = Go(name, parent, components);
        go.AddComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    public static TextMeshProUGUI Text(string name, Transform parent, string text = "") =>
        Ui(name, parent, 0, 0, 100, 30, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>().With("text", text);

    public static T Asset<T>(string name, params object[] fields) where T : ScriptableObject
    {
        T asset = ScriptableObject.CreateInstance<T>();
        asset.name = name;
        return asset.With(fields);
    }

    /// <summary>
    /// Sets serialized fields, given as name, value pairs.
    /// </summary>
    public static T With<T>(this T target, params object[] fields) where T : UnityEngine.Object
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            Engine.SetField(target, (string)fields[i], fields[i + 1]);
        }
        return target;
    }

    public static T Add<T>(this GameObject go, params object[] fields) where T : Component => go.AddComponent<T>().With(fields);

    public static void Frames(int count = 1, float deltaTime = 1f / 60f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(deltaTime);
        }
    }

    public static void Wait(float seconds) => Frames((int)Math.Ceiling(seconds * 60) + 1);

    public static void Press(Vector3 screen)
    {
        Input.mousePosition = screen;
        Frames();
        Input.SetMouseButton(0, true);
        Frames();
    }

    public static void Release(Vector3 screen)
    {
        Input.mousePosition = screen;
        Input.SetMouseButton(0, false);
        Frames();
    }

    public static void Click(Vector3 screen)
    {
        Press(screen);
        Release(screen);
    }

    public static void Click(Component target) => Click(target.transform.position);

    public static string Texts(Transform parent) =>
        string.Join(" | ", parent.GetComponentsInChildren<TextMeshProUGUI>().Select(t => t.text));
}
