// The start: it plays the Unity player's part. It gives the build order, builds the splash and the
// main menu when they load, loads build scene 0 and runs frames. Each line on standard input is a
// button press: a public method of MainMenu with an optional int argument, or ClaimPrize of
// DailyRewards. After each press it runs a few seconds of game time and shows the menu. End of input
// quits, which saves PlayerPrefs.
using System;
using System.Linq;
using System.Reflection;
using NiobiumStudios;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Engine.BuildScenes = Scenes.BuildOrder;
        SceneManager.sceneLoaded += Scenes.Load;
        SceneManager.LoadScene(0);
        Engine.Run(1);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + string.Join(" ", words));
            try
            {
                Press(words);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
            Engine.Run(8);
            Show();
        }
        Application.Quit();
    }

    static void Press(string[] words)
    {
        if (MainMenu.instence == null) throw new InvalidOperationException("the main menu is not open");
        if (words[0] == "ClaimPrize")
        {
            DailyRewardsCore<DailyRewards>.instance.ClaimPrize();
            return;
        }
        var args = words.Skip(1).Select(w => (object)int.Parse(w)).ToArray();
        var button = typeof(MainMenu).GetMethods().FirstOrDefault(m => m.Name == words[0]
            && m.GetParameters().Length == args.Length && m.GetParameters().All(p => p.ParameterType == typeof(int)));
        if (button == null) throw new MissingMethodException("MainMenu has no button " + string.Join(" ", words));
        button.Invoke(MainMenu.instence, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    static void Show()
    {
        var menu = MainMenu.instence;
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        if (menu == null) return;
        Console.WriteLine($"gold: {menu.gold.text}  money: {menu.money.text}  (saved: {PlayerPrefManager.GetGold()} gold, {PlayerPrefManager.GetMoney()} money)");
        var open = typeof(MainMenu).GetFields()
            .Select(f => f.GetValue(menu) as GameObject)
            .Where(g => g != null && g != menu.layout && g.activeSelf)
            .Select(g => g.name);
        Console.WriteLine("open: " + string.Join(", ", open));
    }
}
