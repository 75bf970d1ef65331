// Stands in for Plugin.Settings (CrossSettings, ISettings), which is not served here: the app's
// settings live in one JSON file, settings.json in the app's data folder
// (Xamarin.Essentials.FileSystem.AppDataDirectory, which FIELD_DATA_DIR moves), read once and
// written again on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool GetValueOrDefault(string key, bool defaultValue);
        int GetValueOrDefault(string key, int defaultValue);
        Guid GetValueOrDefault(string key, Guid defaultValue);
        DateTime GetValueOrDefault(string key, DateTime defaultValue);

        void AddOrUpdateValue(string key, string value);
        void AddOrUpdateValue(string key, bool value);
        void AddOrUpdateValue(string key, int value);
        void AddOrUpdateValue(string key, Guid value);
        void AddOrUpdateValue(string key, DateTime value);

        void Remove(string key);

        void Clear();
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static readonly Lazy<ISettings> settings = new Lazy<ISettings>(() =>
            new JsonFileSettings(Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "settings.json")));

        public static ISettings Current => settings.Value;
    }

    /// <summary>
    /// Each value is kept as invariant text under its key; a value that is missing or does not
    /// read as the asked type gives the default.
    /// </summary>
    class JsonFileSettings : ISettings
    {
        readonly object fileLock = new object();
        readonly string path;
        readonly Dictionary<string, string> values;

        /// <summary>
        /// Reads the file only here. JSON that does not parse makes this throw, and with it the
        /// first read of CrossSettings.Current; the library has no file to parse, since it keeps
        /// values in the platform's preference store.
        /// </summary>
        public JsonFileSettings(string path)
        {
            this.path = path;
            values = File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }

        public string GetValueOrDefault(string key, string defaultValue) => Get(key, defaultValue, text => text);

        public bool GetValueOrDefault(string key, bool defaultValue) => Get(key, defaultValue, bool.Parse);

        public int GetValueOrDefault(string key, int defaultValue) => Get(key, defaultValue, text => int.Parse(text, CultureInfo.InvariantCulture));

        public Guid GetValueOrDefault(string key, Guid defaultValue) => Get(key, defaultValue, Guid.Parse);

        public DateTime GetValueOrDefault(string key, DateTime defaultValue) =>
            Get(key, defaultValue, text => DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));

        public void AddOrUpdateValue(string key, string value) => Set(key, value);

        public void AddOrUpdateValue(string key, bool value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public void AddOrUpdateValue(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public void AddOrUpdateValue(string key, Guid value) => Set(key, value.ToString());

        public void AddOrUpdateValue(string key, DateTime value) => Set(key, value.ToString("o", CultureInfo.InvariantCulture));

        public void Remove(string key)
        {
            lock (fileLock)
            {
                if (values.Remove(key))
                {
                    Save();
                }
            }
        }

        public void Clear()
        {
            lock (fileLock)
            {
                values.Clear();
                Save();
            }
        }

        T Get<T>(string key, T defaultValue, Func<string, T> parse)
        {
            lock (fileLock)
            {
                if (!values.TryGetValue(key, out var text) || text == null)
                {
                    return defaultValue;
                }
                try
                {
                    return parse(text);
                }
                catch (FormatException)
                {
                    return defaultValue;
                }
            }
        }

        void Set(string key, string value)
        {
            lock (fileLock)
            {
                values[key] = value;
                // Every change rewrites the whole file before returning, unlike the library, which
                // hands the single key to the platform's preference store.
                Save();
            }
        }

        /// <summary>
        /// Written beside the file first and then put in its place, so a stopped run never leaves
        /// half a file.
        /// </summary>
        void Save()
        {
            var temporaryPath = path + ".tmp";
            File.WriteAllText(temporaryPath, JsonConvert.SerializeObject(values, Formatting.Indented));
            if (File.Exists(path))
            {
                File.Replace(temporaryPath, path, null);
            }
            else
            {
                File.Move(temporaryPath, path);
            }
        }
    }
}
