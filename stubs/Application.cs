// Stand-in for the Unity engine (not the engine): the application's data folder and quitting, and the log.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>PERSISTENT_DATA_PATH points it elsewhere; the folder is created if missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) { path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "fantasy-rpg"); }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static bool isQuitting { get; private set; }

        public static void Quit() => isQuitting = true;
    }

    /// <summary>Writes to standard error, so the screen on standard output stays readable.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
    }
}
