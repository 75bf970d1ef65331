using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Manages saving state from the NavigationParams object of any page in the app.
    /// </summary>
    public interface IStateRestoreService
    {
        /// <summary>
        /// Loads all data from preferences so that the <see cref="GetSavedStateData{T}"/> and
        /// <see cref="GetNewOrSavedData{T}"/> methods return state from the app prior to closing.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Gets whether or not the app should show the same state that was shown the last
        /// time it was used.
        /// <para/>
        /// The default value is <value>false</value>.
        /// </summary>
        bool ShouldRestoreState { get; set; }

        /// <summary>
        /// Gets the URL for the last page opened in the Hybrid webview. If this is null,
        /// it can safely be assumed that we were not on a Hybrid page prior to closing.
        /// </summary>
        string LastStateRestoreUrl { get; set; }

        /// <summary>
        /// Stores a key/value pair in cache so that it can be restored the next time
        /// the app is opened.
        /// <para/>
        /// If there is an existing value under the given <paramref name="key"/>, it
        /// will be overwritten with the data given.
        /// </summary>
        /// <typeparam name="T">The type of the data being saved.</typeparam>
        /// <param name="key">A key for the saved data. This should be a constant.</param>
        /// <param name="data">The data to store.</param>
        void SaveData<T>(string key, T data);

        /// <summary>
        /// Gets saved data given the associated <paramref name="key"/> from preferences.
        /// <para/>
        /// If no value exists for the given <paramref name="key"/>, this method will return
        /// null.
        /// </summary>
        /// <typeparam name="T">The type of the data to get.</typeparam>
        /// <param name="key">The key associated with the wanted data.</param>
        T GetSavedStateData<T>(string key);

        /// <summary>
        /// Gets saved data given the associated <paramref name="key"/> from preferences. This
        /// method also removes the saved data with that key from in-app cache.
        /// <para/>
        /// If no value exists for the given <paramref name="key"/>, this method will return
        /// a new instance of T with default values.
        /// </summary>
        /// <typeparam name="T">The type of the data to get.</typeparam>
        /// <param name="key">The key associated with the wanted data.</param>
        T GetNewOrSavedData<T>(string key);

        /// <summary>
        /// Stores all data in cache to user preferences so that the next launch of the app
        /// contains the last state that the app had.
        /// </summary>
        Task StoreSavedData();
    }
}
