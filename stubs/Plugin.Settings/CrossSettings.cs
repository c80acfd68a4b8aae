// Stand-in for the Xam.Plugins.Settings package (not served here): the settings store is kept in
// memory for the life of the process.
using System.Collections.Generic;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        int GetValueOrDefault(string key, int defaultValue);
        bool AddOrUpdateValue(string key, string value);
        bool AddOrUpdateValue(string key, int value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new MemorySettings();
    }

    public class MemorySettings : ISettings
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public string GetValueOrDefault(string key, string defaultValue) => Get(key, defaultValue);
        public int GetValueOrDefault(string key, int defaultValue) => Get(key, defaultValue);
        public bool AddOrUpdateValue(string key, string value) => Set(key, value);
        public bool AddOrUpdateValue(string key, int value) => Set(key, value);

        T Get<T>(string key, T defaultValue)
        {
            lock (values)
                return values.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
        }

        bool Set(string key, object value)
        {
            lock (values)
                values[key] = value;
            return true;
        }
    }
}
