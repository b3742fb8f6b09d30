using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the "Intro" and "Hacker" scenes in code, as the Unity scenes would hold them: every
/// object that the scripts find by name, and every field they use set as the inspector would. Art
/// is a blank placeholder: a Sprite or an AudioClip is only a name.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        Engine.scenes["Intro"] = Intro;
        Engine.scenes["Hacker"] = Hacker;
    }

    static void Intro()
    {
        CIntro intro = Add<CIntro>("Intro", null);
        intro._introAni = new[] { Add<Animator>("IntroTitle", intro.transform), Add<Animator>("IntroHacker", intro.transform) };
        intro._pcObject = Obj("PC", intro.transform);
        intro._pcPanel = new[] { "PCPanel1", "PCPanel2", "PCPanel3" }.Select(name => Picture(name, intro._pcObject.transform, name)).ToArray();
        foreach (Image panel in intro._pcPanel)
        {
            panel.color = new Color(1f, 1f, 1f, 0f);
        }
        intro._loadingIcon = Picture("LoadingIcon", intro.transform, "LoadingIcon").gameObject;
        Btn("IntroButton", intro.transform, intro.IntroButton);
    }

    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
        {
            obj.transform.SetParent(parent, false);
        }
        obj.SetActive(active);
        return obj;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new()
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Image Picture(string name, Transform parent, string sprite, bool active = true)
    {
        Image image = Obj(name, parent, active).AddComponent<Image>();
        image.sprite = sprite == null ? null : new Sprite { name = sprite };
        return image;
    }

    static Image Fill(string name, Transform parent)
    {
        Image fill = Add<Image>(name, parent);
        fill.fillAmount = 0f;
        return fill;
    }

    static Button Btn(string name, Transform parent, UnityAction onTap)
    {
        Button button = Add<Button>(name, parent);
        button.onClick.AddListener(onTap);
        return button;
    }

    static GameObject[] Sprites(Transform parent, bool active, params string[] names)
    {
        return names.Select(name => Picture(name, parent, name, active).gameObject).ToArray();
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Sets a field by its name, as the inspector does, for fields that several classes declare
    /// alike.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field).SetValue(target, value);
    }

    static UnityAction Handler(object target, string method)
    {
        return (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method);
    }
}
