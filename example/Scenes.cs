// The host's part of the scenes: it builds the objects that a scene holds when the scene loads, as
// Unity would from the scene file. Engine scenes are not written; each scene is built here in code.
using System;
using System.Collections.Generic;
using System.Linq;
using FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts;
using NiobiumStudios;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    // The levels of each episode; their scenes are "Level 0" and on.
    const int Levels = 4;

    static readonly string[] LevelScenes = Enumerable.Range(0, Levels).Select(i => "Level " + i).ToArray();

    public static readonly string[] BuildOrder = new[]
        { "1 - Splash", "2 - MainMenu", "3 - LevelSelect", "5 - GunSelection", "6 - Inventry", "7 - Shop", "8 - SquadSelection" }
        .Concat(LevelScenes).ToArray();

    public static void Load(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "1 - Splash") Splash();
        else if (scene.name == "2 - MainMenu") MainMenu();
        else if (scene.name == "3 - LevelSelect") LevelSelect();
        else if (LevelScenes.Contains(scene.name)) Level();
        else if (scene.name == "5 - GunSelection") GunShop();
        else if (scene.name == "6 - Inventry") Store();
        else if (scene.name == "7 - Shop") Shop();
        else if (scene.name == "8 - SquadSelection") Squad();
    }

    public static TaptoPlayScript Splash()
    {
        Build<bl_SceneLoader>();
        return Build<TaptoPlayScript>(Fill);
    }

    /// <summary>
    /// What each screen holds besides its own script: the ad manager, the scene loader, the
    /// transitions.
    /// </summary>
    public static void Common()
    {
        Build<AdManager>();
        Build<bl_SceneLoader>();
        Build<TransitionIn>();
    }

    public static MainMenu MainMenu()
    {
        Common();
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
            Fill(menu.gameObject.AddComponent<Setting>());
            Fill(menu.gameObject.AddComponent<RatingDialog>());
            // The exit dialog is a closed panel of the menu's own, with two ads.
            var exit = Inactive("ExitDialog");
            exit.transform.SetParent(menu.transform);
            var dialog = exit.AddComponent<ExitDialog>();
            Fill(dialog);
            dialog.adsArray = new[] { new Ads { _image = new Sprite(), _url = "https://ads.example/one" }, new Ads { _image = new Sprite(), _url = "https://ads.example/two" } };
        });
    }

    public static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject Child(Transform parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        return go;
    }

    static GameObject[] Objects(string name, int count) =>
        Enumerable.Range(1, count).Select(i => new GameObject(name + i)).ToArray();

    public static LevelSelect LevelSelect()
    {
        Common();
        Build<TextTyper>(t => t.gameObject.AddComponent<Text>());
        return Build<LevelSelect>(s =>
        {
            Fill(s);
            s.Locked = true;
            s.objectivePanal.rank = Objects("Rank", 3).Select(r => r.AddComponent<Image>()).ToArray();
            s.episods = new[] { Episode(), Episode() };
            // The level panel sits on a screen canvas, whose centre is the screen's.
            var canvas = new GameObject("Canvas");
            canvas.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            s.levelPanal.SetParent(canvas.transform);
        });
    }

    static Episods Episode() => new Episods
    {
        Episod = new GameObject("Episode"),
        isGold = true, isFuel = true, isCash = true, isMissionHeadLine = true, isMissionStatment = true,
        FirstReward = RewardType.Gold, SecondReward = RewardType.Money, ThirdReward = RewardType.Gold,
        levels = Enumerable.Range(0, Levels).Select(i => new Level
        {
            LevelButton = LevelButton(), LevelSceneName = LevelScenes[i], rank = (Rank)(i % 3), fuelDeduct = (FuelDeduct)(i % 3),
            cash = 100 * (i + 1), Gold = i + 1, missionHeadline = "Mission " + i, missionStatment = "Clear street " + i,
        }).ToArray(),
    };

    /// <summary>
    /// A level button: child 0 is its lock overlay, children 1 to 3 its stars.
    /// </summary>
    static Button LevelButton()
    {
        var button = new GameObject("Level").AddComponent<Button>();
        button.gameObject.AddComponent<Animator>();
        Child(button.transform, "Lock");
        for (int i = 1; i <= 3; i++) Child(button.transform, "Star" + i).AddComponent<Image>().enabled = false;
        return button;
    }

    /// <summary>
    /// A level scene: as many levels as an episode has, of one objective each, the last one timed;
    /// the sounds, the mission complete sequence and the player's zoom.
    /// </summary>
    public static LevelManager Level(Action<LevelManager> setup = null)
    {
        Common();
        var sfx = new SFX_Objects();
        foreach (var field in typeof(SFX_Objects).GetFields())
        {
            var go = new GameObject(field.Name);
            field.SetValue(sfx, go.AddComponent<AudioSource>());
            go.AddComponent<CheckSound>();
        }
        Build<MissionComplete>(m =>
        {
            Fill(m);
            m.gameObject.AddComponent<AudioSource>();
            m.starFX = Objects("Star", 3);
            m.GoldText.AddComponent<TextMesh>();
            m.MoneyText.AddComponent<TextMesh>();
            m.counterTimeDealayForGold = 0.1f;
            m.counterTimeDealayForMoney = 0.05f;
        });
        var camera = new GameObject("Camera").AddComponent<Camera>();
        Build<FPSInputController>(c => c.playerCamera = camera);
        return Build<LevelManager>(m =>
        {
            m.SFX_Elements = sfx;
            Fill(m);
            var panels = m.Game_Elements;
            panels.InputPanal = Objects("Input", 2);
            foreach (var text in new[] { panels.LevelCompleteGoldText, panels.LevelCompleteMoneyText, panels.LevelFailedGoldText, panels.LevelFailedMoneyText })
                text.AddComponent<Text>();
            m.Levels = Enumerable.Range(1, Levels).Select(i => new Level_Data
            {
                LevelObject = Inactive("Level" + i), Player = Inactive("Player" + i), Objective = 1, gold = i, Money = 50 * i,
                isTimeBased = i == Levels, LevelTime = 90,
            }).ToArray();
            m.zoom_Max_Value = 4;
            setup?.Invoke(m);
        });
    }

    public static BusSelection GunShop()
    {
        Common();
        return Build<BusSelection>(s =>
        {
            Fill(s);
            s.GunRedrer.gameObject.AddComponent<RotateObject>();
            s.GunSpec.Damage.maxValue = 100;
            s.guns = new[] { "Sniper", "Rifle", "Magnum" }.Select((name, i) => new Guns
            {
                m_Gun = Inactive(name), Name = name, Price = 2000 * i, Damage = 30 + 10 * i,
            }).ToArray();
            foreach (var gun in s.guns) gun.m_Gun.AddComponent<MoveLeftToRight>();
        });
    }

    /// <summary>
    /// The store: items sold for gold, a currency pack, and the bought and not-enough panels.
    /// </summary>
    public static StoreManager Store()
    {
        Common();
        return Build<StoreManager>(s =>
        {
            Fill(s);
            s.VirtualItems = new[]
            {
                new VirtualItem { Name = "Ammo", ItemID = 1, Price = 20, Icon = new Sprite(), ItemButton = ItemButton() },
                new VirtualItem { Name = "Armour", ItemID = 2, Price = 10, ItemButton = ItemButton() },
            };
            s.CurrencyItems = new[] { new CurrencyItem { Name = "Gold pack", ItemID = 1, Price = "$0.99", ItemButton = ItemButton() } };
            s.MessageDialogue = new[] { Inactive("Bought"), Inactive("NotEnough") };
        });
    }

    static Button ItemButton()
    {
        var button = new GameObject("Item").AddComponent<Button>();
        foreach (var part in new[] { "Name", "Price" }) Child(button.transform, part).AddComponent<Text>();
        Child(button.transform, "Icon").AddComponent<Image>();
        return button;
    }

    public static SquadSelection Squad()
    {
        Common();
        return Build<SquadSelection>(s =>
        {
            Fill(s);
            s.buses = Objects("Bus", 3);
            s.specs = Objects("Spec", 3);
            s.prices = new[] { 1000, 2000, 3000 };
            s.InsideCompanion = Objects("Companion", 3);
            s.cylender.SetActive(true);
        });
    }

    public static ShopManager Shop()
    {
        Common();
        return Build<ShopManager>(s =>
        {
            Fill(s);
            s.InsufficientGold = new DailogText { Name = "Not enough gold", Description = "Get more gold first." };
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
