using System.Linq;
using FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of the screens that the example does not build, as their scenes hold them.
/// </summary>
public static class Screens
{
    /// <summary>
    /// What each screen holds besides its own script: the ad manager, the scene loader, the
    /// transitions.
    /// </summary>
    public static void Common()
    {
        Scenes.Build<AdManager>();
        Scenes.Build<bl_SceneLoader>();
        Scenes.Build<TransitionIn>();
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

    public static LevelSelect LevelSelect(int levels = 4)
    {
        Common();
        Scenes.Build<TextTyper>(t => t.gameObject.AddComponent<Text>());
        return Scenes.Build<LevelSelect>(s =>
        {
            Scenes.Fill(s);
            s.Locked = true;
            s.objectivePanal.rank = Objects("Rank", 3).Select(r => r.AddComponent<Image>()).ToArray();
            s.episods = new[] { Episode(levels), Episode(levels) };
        });
    }

    static Episods Episode(int levels) => new Episods
    {
        Episod = new GameObject("Episode"),
        isGold = true, isFuel = true, isCash = true, isMissionHeadLine = true, isMissionStatment = true,
        FirstReward = RewardType.Gold, SecondReward = RewardType.Money, ThirdReward = RewardType.Gold,
        levels = Enumerable.Range(0, levels).Select(i => new Level
        {
            LevelButton = LevelButton(), LevelSceneName = "Level " + i, rank = (Rank)(i % 3), fuelDeduct = (FuelDeduct)(i % 3),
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
    /// A level scene: two levels of one objective each, the sounds, the mission complete sequence
    /// and the player's zoom.
    /// </summary>
    public static LevelManager Level(System.Action<LevelManager> setup = null)
    {
        Common();
        var sfx = new SFX_Objects();
        foreach (var field in typeof(SFX_Objects).GetFields())
        {
            var go = new GameObject(field.Name);
            field.SetValue(sfx, go.AddComponent<AudioSource>());
            go.AddComponent<CheckSound>();
        }
        Scenes.Build<MissionComplete>(m =>
        {
            Scenes.Fill(m);
            m.gameObject.AddComponent<AudioSource>();
            m.starFX = Objects("Star", 3);
            m.GoldText.AddComponent<TextMesh>();
            m.MoneyText.AddComponent<TextMesh>();
            m.counterTimeDealayForGold = 0.1f;
            m.counterTimeDealayForMoney = 0.05f;
        });
        var camera = new GameObject("Camera").AddComponent<Camera>();
        Scenes.Build<FPSInputController>(c => c.playerCamera = camera);
        return Scenes.Build<LevelManager>(m =>
        {
            m.SFX_Elements = sfx;
            Scenes.Fill(m);
            var panels = m.Game_Elements;
            panels.InputPanal = Objects("Input", 2);
            foreach (var text in new[] { panels.LevelCompleteGoldText, panels.LevelCompleteMoneyText, panels.LevelFailedGoldText, panels.LevelFailedMoneyText })
                text.AddComponent<Text>();
            m.Levels = Enumerable.Range(1, 2).Select(i => new Level_Data
            {
                LevelObject = Inactive("Level" + i), Player = Inactive("Player" + i), Objective = 1, gold = i, Money = 50 * i,
            }).ToArray();
            m.zoom_Max_Value = 4;
            setup?.Invoke(m);
        });
    }

    public static BusSelection GunShop()
    {
        Common();
        return Scenes.Build<BusSelection>(s =>
        {
            Scenes.Fill(s);
            s.GunRedrer.gameObject.AddComponent<RotateObject>();
            s.GunSpec.Damage.maxValue = 100;
            s.guns = new[] { "Sniper", "Rifle", "Magnum" }.Select((name, i) => new Guns
            {
                m_Gun = Inactive(name), Name = name, Price = 2000 * i, Damage = 30 + 10 * i,
            }).ToArray();
            foreach (var gun in s.guns) gun.m_Gun.AddComponent<MoveLeftToRight>();
        });
    }

    public static SquadSelection Squad()
    {
        Common();
        return Scenes.Build<SquadSelection>(s =>
        {
            Scenes.Fill(s);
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
        return Scenes.Build<ShopManager>(s =>
        {
            Scenes.Fill(s);
            s.InsufficientGold = new DailogText { Name = "Not enough gold", Description = "Get more gold first." };
        });
    }
}
