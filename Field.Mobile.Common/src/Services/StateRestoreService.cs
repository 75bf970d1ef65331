/*
 * Keeps key/value state across an app restart: values given to SaveData stay in memory until
 * StoreSavedData serializes them as JSON into a StateRestoration temp subfolder, and the next
 * launch's Initialize reads that file into the saved set and then deletes it. The restore flag and
 * last URL are one-shot in the same way: Initialize copies them from app settings and clears the
 * settings. All data and flags live in static fields, so every instance shares them. Initialize
 * must run before the Get methods can see the previous launch's values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DralaRix.Storage;

namespace Field.Mobile.Common.Services
{
    public class StateRestoreService : IStateRestoreService
    {
        private const string StateRestoreFileName = "StateRestoreFile";

        private IAppSettingService _appSettingService;
        private ITempFolderService _tempFolderService;
        private IFileSystem _fileSystemService;

        /// <summary>
        /// Filled only by LoadSavedData and replaced as a whole; it keeps its current contents when
        /// the file is missing, empty or not valid JSON.
        /// </summary>
        private static Dictionary<string, object> _previousData = new Dictionary<string, object>();
        private static string _previousUrl = string.Empty;
        private static bool _shouldRestoreState = false;
        /// <summary>
        /// Values saved during this launch, kept as the objects passed in; this is what
        /// StoreSavedData writes to disk.
        /// </summary>
        private static Dictionary<string, object> _newData = new Dictionary<string, object>();

        /// <summary>
        /// Only the in-memory flag changes here; unlike LastStateRestoreUrl, setting it does not
        /// write back to app settings.
        /// </summary>
        public bool ShouldRestoreState
        {
            get => _shouldRestoreState;
            set => _shouldRestoreState = value;
        }

        public string LastStateRestoreUrl
        {
            get => _previousUrl;
            // Persisting the URL to settings lets the next launch's Initialize pick it up.
            set
            {
                _previousUrl               = value;
                _appSettingService.PreviousStateUrl = _previousUrl;
            }
        }

        public StateRestoreService(IAppSettingService appSettingService,
                                   ITempFolderService tempFolderService,
                                   IFileSystem fileSystem)
        {
            _appSettingService = appSettingService;
            _tempFolderService = tempFolderService;
            _fileSystemService = fileSystem;
        }

        public void Initialize()
        {
            // Reading and then clearing makes the stored URL and flag apply to one launch only; a
            // later launch sees them again only if they are set anew.
            _previousUrl = _appSettingService.PreviousStateUrl;
            _appSettingService.PreviousStateUrl = string.Empty;

            _shouldRestoreState = _appSettingService.ShouldRestoreState;
            _appSettingService.ShouldRestoreState = false;

            // Wait blocks until the loader has finished, so the saved data is loaded when
            // Initialize returns.
            var loadTask = Task.Run(() => LoadSavedData());
            loadTask.Wait();
        }

        /// <summary>
        /// Returns default(T) when data is null or lacks the key. Example: an int 5 saved last
        /// launch comes back from JSON as a long, so the direct int cast fails and the JToken
        /// conversion yields 5.
        /// </summary>
        public T GetData<T>(Dictionary<string, object> data, string key)
        {
            T model = default(T);
            if (data != null && data.ContainsKey(key))
            {
                try
                {
                    model = (T)data[key];
                }
                catch (InvalidCastException)
                {
                    // Values read back from JSON come in as JObject, JArray or plain JSON values
                    // (such as long or string) rather than T, so the direct cast fails and they are
                    // converted instead; values that cannot be converted fall through as default.
                    if (data[key] is JObject jObject)
                    {
                        model = jObject.ToObject<T>();
                    }
                    else if (data[key] is JArray jArray)
                    {
                        model = jArray.ToObject<T>();
                    }
                    else
                    {
                        try
                        {
                            model = JToken.FromObject(data[key]).ToObject<T>();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// A value saved this launch wins over the previous launch's value for the same key; the
        /// older value is used only when the key was not saved again.
        /// </summary>
        public T GetNewOrSavedData<T>(string key)
        {
            if (_newData != null && _newData.ContainsKey(key))
            {
                return GetData<T>(_newData, key);
            }
            return GetData<T>(_previousData, key);
        }

        public T GetSavedStateData<T>(string key)
        {
            return GetData<T>(_previousData, key);
        }

        /// <summary>
        /// Only updates memory; nothing reaches disk until StoreSavedData runs.
        /// </summary>
        public void SaveData<T>(string key, T data)
        {
            _newData[key] = data;
        }
        /// <summary>
        /// Writes only _newData, without merging in _previousData, so keys not saved again this
        /// launch are absent from the next restore.
        /// </summary>
        public async Task StoreSavedData()
        {
            var stateRestoreFolder = await GetStateRestoreTempFolder();
            var file = await stateRestoreFolder.CreateFileAsync(StateRestoreFileName);
            var serialized = JsonConvert.SerializeObject(_newData);
            int attempts = 0;
            bool retry = false;
            do
            {
                try
                {
                    retry = false;
                    using (Stream stream = await file.OpenAsync(FileAccess.ReadWrite))
                    {
                        var encoding = Encoding.UTF8.GetBytes(serialized);
                        stream.Write(encoding, 0, encoding.Length);
                    }
                }
                catch (Exception)
                {
                    // Three retries follow the first failure, so there are up to four writes; if
                    // all of them fail, the exception is swallowed and nothing reports it.
                    retry = attempts < 3;
                    attempts++;
                }
            } while (retry);
        }

        private async Task LoadSavedData()
        {
            var stateRestoreFolder = await GetStateRestoreTempFolder();
            // With no file present, _previousData keeps its current contents.
            if (await stateRestoreFolder.CheckExistsAsync(StateRestoreFileName) == ExistenceCheckResult.FileExists)
            {
                int attempts = 0;
                bool retry = false;
                do
                {
                    try
                    {
                        retry = false;
                        var file = await stateRestoreFolder.GetFileAsync(StateRestoreFileName);
                        var serialized = await file.ReadAllTextAsync();
                        if (!string.IsNullOrEmpty(serialized))
                        {
                            // A JsonException here skips the delete and any retry, so the file
                            // stays on disk and _previousData is unchanged.
                            _previousData = JsonConvert.DeserializeObject<Dictionary<string, object>>(serialized);
                        }
                        // This is set before DeleteAsync, so a failed delete after a good read
                        // ends the loop instead of reading the file again.
                        attempts = 3;
                        await file.DeleteAsync();
                    }
                    catch (IOException)
                    {
                        // As with the write, this allows up to four reads in total.
                        retry = attempts < 3;
                        attempts++;
                    }
                    catch (JsonException)
                    {
                    }
                } while (retry);
            }
        }

        private async Task<IFolder> GetStateRestoreTempFolder()
        {
            var tempFolder = await _fileSystemService.GetFolderFromPathAsync(_tempFolderService.TempFolderPath);
            // Opens the StateRestoration subfolder of the temp folder, creating it on first use;
            // both loading and storing go through here.
            return await tempFolder.CreateFolderAsync("StateRestoration", CreationCollisionOption.OpenIfExists);
        }
    }
}
