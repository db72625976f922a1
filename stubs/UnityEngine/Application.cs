// Stand-in for the Unity engine (Time, Screen, Application, Debug, QualitySettings, WWW, AudioListener):
// the player's services, printed to the console where Unity would act on the device.
using System;
using System.Net;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        // Both count scaled time, so a time scale of 0 holds them.
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);

        // A normal quit saves PlayerPrefs.
        public static void Quit()
        {
            PlayerPrefs.Save();
            Console.WriteLine("Application.Quit");
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public class WWW
    {
        // Form encoding: a space becomes "+".
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }
}
