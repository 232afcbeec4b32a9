// Stand-in for Xam.Plugins.Settings: key/value settings kept in a file in the app's data folder, so they last.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, string value, string fileName = null);
        void Remove(string key, string fileName = null);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        /// <summary>
        /// Current is always this file-backed object here, while the plugin hands back an
        /// implementation for the platform the app runs on.
        /// </summary>
        public static ISettings Current { get; } = new FileSettings();
    }

    class FileSettings : ISettings
    {
        readonly object gate = new object();

        static string PathOf(string fileName) => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
            (fileName ?? "settings") + ".txt");

        static Dictionary<string, string> Load(string path) => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split(new[] { '\t' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static void Save(string path, Dictionary<string, string> values)
            => File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));

        public string GetValueOrDefault(string key, string defaultValue, string fileName = null)
        {
            lock (gate)
                return Load(PathOf(fileName)).TryGetValue(key, out var value) ? value : defaultValue;
        }

        public bool AddOrUpdateValue(string key, string value, string fileName = null)
        {
            lock (gate)
            {
                var path = PathOf(fileName);
                var values = Load(path);
                values[key] = value;
                Save(path, values);
                return true;
            }
        }

        public void Remove(string key, string fileName = null)
        {
            lock (gate)
            {
                var path = PathOf(fileName);
                var values = Load(path);
                if (values.Remove(key)) Save(path, values);
            }
        }
    }
}
