// Stands in for Unity: time, input, logging, the application and scene loading, and the plain
// components (Light, Animator) that hold what the scripts set.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Game time of the last frame, set by Host.Frame.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Input
    {
        private static readonly HashSet<string> pressed = new HashSet<string>();
        private static readonly HashSet<string> down = new HashSet<string>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetButtonDown(string buttonName)
        {
            return down.Contains(buttonName);
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        /// <summary>Host control: the button is down in the next frame only.</summary>
        public static void Press(string buttonName)
        {
            pressed.Add(buttonName);
        }

        /// <summary>Host control: the axis keeps this value until held otherwise.</summary>
        public static void Hold(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }
    }

    public static class Application
    {
        /// <summary>A folder on this machine; a test may point it elsewhere.</summary>
        public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Program")).FullName;

        public static void Quit()
        {
            Host.quit = true;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string requested;

        /// <summary>The scene is built at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            requested = sceneName;
        }
    }
}
