// The start: it plays the Unity player's part. It gives the build order, builds each scene when it
// loads, loads build scene 0 and runs frames. Each line on standard input is a button press,
// `Method [arg]`: a public method of a script of the open scene, the screen's own script first. An int
// argument is passed as an int, a GameObject one names an object of the scene, any other is passed as
// a string. When no script has the method, `Name N` sets a public int field of the screen's script.
// After each press it runs a few seconds of game time and shows the screen. End of input quits, which
// saves PlayerPrefs.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    static readonly Type[] ScreenScripts =
        { typeof(MainMenu), typeof(LevelSelect), typeof(LevelManager), typeof(BusSelection), typeof(StoreManager), typeof(ShopManager), typeof(SquadSelection), typeof(TaptoPlayScript) };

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

    static MonoBehaviour Screen() =>
        Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(s => ScreenScripts.Contains(s.GetType()));

    static void Press(string[] words)
    {
        var screen = Screen();
        var scripts = Object.FindObjectsOfType<MonoBehaviour>().OrderBy(s => s == screen ? 0 : 1);
        foreach (var script in scripts)
            foreach (var method in script.GetType().GetMethods().Where(m => m.Name == words[0] && m.DeclaringType.Namespace != "UnityEngine"))
            {
                var parameters = method.GetParameters();
                if (parameters.Length != words.Length - 1) continue;
                var args = parameters.Select((p, i) => Argument(words[i + 1], p.ParameterType)).ToArray();
                if (args.Contains(null)) continue;
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
                return;
            }
        var field = screen?.GetType().GetField(words[0]);
        if (field == null || field.FieldType != typeof(int) || words.Length != 2)
            throw new MissingMethodException("no script of the scene has " + string.Join(" ", words));
        field.SetValue(screen, int.Parse(words[1]));
    }

    static object Argument(string word, Type type)
    {
        if (type == typeof(int)) return int.TryParse(word, out int value) ? value : null;
        if (type == typeof(GameObject))
            return Object.FindObjectsOfType<Transform>(true).Select(t => t.gameObject)
                .FirstOrDefault(g => string.Equals(g.name, word, StringComparison.OrdinalIgnoreCase));
        return type == typeof(string) ? word : null;
    }

    // The screen's labels and open panels: the fields of the scripts on its object and of the classes
    // they group them in, and the panels under its object.
    static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        Console.WriteLine($"saved: {PlayerPrefManager.GetGold()} gold, {PlayerPrefManager.GetMoney()} money");
        var screen = Screen();
        if (screen == null) return;
        var values = Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.gameObject == screen.gameObject)
            .SelectMany(s => s.GetType().GetFields().Select(f => (f.Name, Value: f.GetValue(s))))
            .Concat(Object.FindObjectsOfType<Transform>(true).Where(t => t.parent == screen.transform).Select(t => (Name: t.name, Value: (object)t.gameObject)))
            .ToList();
        foreach (var group in values.Where(v => v.Value != null && v.Value.GetType().IsDefined(typeof(SerializableAttribute), false)).ToArray())
            values.AddRange(group.Value.GetType().GetFields().Select(f => (f.Name, Value: f.GetValue(group.Value))));
        var labels = values.Select(v => (v.Name, Text: v.Value as Text ?? (v.Value as GameObject)?.GetComponent<Text>()))
            .Where(l => l.Text != null && !string.IsNullOrEmpty(l.Text.text));
        Console.WriteLine("labels: " + string.Join(", ", labels.Select(l => l.Name + " " + l.Text.text)));
        var open = values.SelectMany(v => v.Value as GameObject[] ?? new[] { v.Value as GameObject }).Where(g => g != null && g.activeSelf && g.GetComponent<Text>() == null);
        Console.WriteLine("open: " + string.Join(", ", open.Select(g => g.name)));
    }
}
