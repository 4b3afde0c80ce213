// Helpers that the host's level builders share: they make objects as a scene would hold them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    public static GameObject Ui(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.parent = parent.transform;
        ((RectTransform)go.transform).anchoredPosition = new Vector2(x, y);
        go.SetActive(active);
        return go;
    }

    public static Image Img(string name, GameObject parent, Sprite sprite = null, bool active = true)
    {
        var image = Ui(name, parent, active: active).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    /// <summary>An image with a Button whose onClick calls the method of that name on target.</summary>
    public static Image Click(string name, GameObject parent, MonoBehaviour target, Sprite sprite = null, bool active = true)
    {
        var image = Img(name, parent, sprite, active);
        image.gameObject.AddComponent<Button>().onClick.AddListener(Handler(target, name));
        return image;
    }

    /// <summary>Binds pointer enter and exit of go to the methods of those names on target.</summary>
    public static GameObject Hover(GameObject go, MonoBehaviour target, string enter, string exit)
    {
        Host.Hover(go, Handler(target, enter), Handler(target, exit));
        return go;
    }

    static UnityAction Handler(MonoBehaviour target, string method)
    {
        return (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method);
    }

    public static Text Txt(string name, GameObject parent, string text = "")
    {
        var t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>An object kept outside the level, as a prefab asset is: only its clones live.</summary>
    public static GameObject Prefab(string name) { return Engine.Prefab(Obj(name)); }

    /// <summary>A box collider of that size in world units, its centre raised by cy.</summary>
    public static BoxCollider Box(GameObject go, float sx, float sy, float sz, bool trigger = false, float cy = 0)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(sx, sy, sz);
        box.center = new Vector3(0, cy, 0);
        box.isTrigger = trigger;
        return box;
    }

    public static GameObject Timed(GameObject go, float seconds)
    {
        go.AddComponent<DestroyObjectByTime>().timer = seconds;
        return go;
    }

    public static AudioSource Sound(string name, GameObject parent) { return Obj(name, parent).AddComponent<AudioSource>(); }

    /// <summary>Blank placeholder sprites with these names.</summary>
    public static Sprite[] Sprites(params string[] names) { return names.Select(n => new Sprite(n)).ToArray(); }

    public static string[] Colours = { "Red", "Green", "Blue", "Purple" };

    public static Sprite[] Heads() { return Sprites(Colours.Select(c => c + "Head").ToArray()); }
}
