/*
 * Builds scene objects in code. Child makes a positioned GameObject, the other helpers add
 * components to it, and Set fills a component's fields from name/value pairs. Every helper returns
 * what it made, so calls can nest the way Part and Picture do.
 */
using SimpleLocalization.Components;
using UnityEngine;
using UnityEngine.UI;

public static class Parts
{
    public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            // Passing false for worldPositionStays keeps the new object's local transform, so the
            // position set below is relative to the parent. With no parent, it is a world
            // position.
            go.transform.SetParent(parent.transform, false);
        }

        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        return Set(go.AddComponent<T>(), fields);
    }

    public static T Part<T>(GameObject parent, string name, params object[] fields) where T : Component
    {
        return Add<T>(Child(parent, name), fields);
    }

    /// <summary>
    /// Expects an even number of arguments that alternate field name and value, e.g. Set(enemy,
    /// "_shield", 3). Each pair goes to Host.SetField, and a later pair for the same name overrides
    /// an earlier one.
    /// </summary>
    public static T Set<T>(T target, params object[] fields) where T : class
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            Host.SetField(target, (string)fields[i], fields[i + 1]);
        }

        return target;
    }

    /// <summary>
    /// Reads the BoxCollider already on the component's object, which must have one, and sets its
    /// center and size with depth fixed at 1.
    /// </summary>
    public static T Box<T>(T component, float x, float y, float width, float height) where T : Component
    {
        var box = component.GetComponent<BoxCollider>();
        box.center = new Vector3(x, y, 0);
        box.size = new Vector3(width, height, 1);
        return component;
    }

    public static Sprite Blank(string name)
    {
        return new Sprite(name, 100, 100);
    }

    public static SpriteRenderer Picture(GameObject parent, string name, float x = 0, float y = 0, bool active = true)
    {
        var renderer = Add<SpriteRenderer>(Child(parent, name, x, y, active));
        renderer.sprite = Blank(name);
        return renderer;
    }

    public static GameObject Ui(GameObject parent, string name, bool active = true)
    {
        var go = Child(parent, name, 0, 0, active);
        go.AddComponent<RectTransform>();
        return go;
    }

    public static T Widget<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        return Ui(parent, name, active).AddComponent<T>();
    }

    public static Text Label(GameObject parent, string name, string key = null, bool active = true)
    {
        var text = Widget<Text>(parent, name, active);
        // Only labels given a key get an SlText carrying that key.
        if (key != null)
        {
            Add<SlText>(text.gameObject, "_localizationKey", key);
        }

        return text;
    }
}
