// The host's part of the scenes: it builds the objects that a scene holds when the scene loads, as
// Unity would from the scene file. Only the splash and the main menu are built; engine scenes are not
// written, so the other scenes load with no objects.
using System;
using System.Collections.Generic;
using FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts;
using NiobiumStudios;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] BuildOrder =
        { "1 - Splash", "2 - MainMenu", "3 - LevelSelect", "5 - GunSelection", "6 - Inventry", "7 - Shop", "8 - SquadSelection" };

    public static void Load(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "1 - Splash") Splash();
        else if (scene.name == "2 - MainMenu") MainMenu();
    }

    public static TaptoPlayScript Splash()
    {
        Build<bl_SceneLoader>();
        return Build<TaptoPlayScript>(Fill);
    }

    public static MainMenu MainMenu()
    {
        Build<AdManager>();
        Build<bl_SceneLoader>();
        Build<TransitionIn>();
        Build<DailyRewards>(d => d.rewards = new List<Reward>
        {
            new Reward { reward = 2 }, new Reward { reward = 500 }, new Reward { reward = 10 }, new Reward { reward = 5 }
        });
        return Build<MainMenu>(menu =>
        {
            Fill(menu);
            menu.layout.SetActive(true);
            menu.spinbtn.AddComponent<Button>();
            menu.MissionOne.gameObject.AddComponent<Animator>();
        });
    }

    // A script on an object of its own, its fields set before it wakes, as a scene's are.
    public static T Build<T>(Action<T> setup = null) where T : MonoBehaviour, new()
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        var script = go.AddComponent<T>();
        setup?.Invoke(script);
        go.SetActive(true);
        return script;
    }

    // Gives every empty public field an object of its own, named after the field: a GameObject
    // (inactive, as a closed panel), a component on a new object, an empty array, or a serializable
    // class filled the same way. Scripts are left to the caller.
    public static void Fill(object target)
    {
        foreach (var field in target.GetType().GetFields())
        {
            var type = field.FieldType;
            if (field.IsStatic || field.GetValue(target) != null) continue;
            if (type == typeof(GameObject))
            {
                var go = new GameObject(field.Name);
                go.SetActive(false);
                field.SetValue(target, go);
            }
            else if (typeof(Transform).IsAssignableFrom(type))
                field.SetValue(target, new GameObject(field.Name).transform);
            else if (typeof(Component).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type))
                field.SetValue(target, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(new GameObject(field.Name), null));
            else if (type.IsArray)
                field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
            else if (type.IsClass && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute), false))
            {
                var value = Activator.CreateInstance(type);
                Fill(value);
                field.SetValue(target, value);
            }
        }
    }
}
