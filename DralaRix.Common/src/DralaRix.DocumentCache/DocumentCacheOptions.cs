namespace DralaRix.DocumentCache
{
    /// <summary>
    /// Where a document cache keeps its files and how many bytes it may hold.
    /// </summary>
    public class DocumentCacheOptions
    {
        /// <summary>
        /// The cache's folder under the app's document cache folder; empty for that folder itself.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// When the cached files hold more bytes than this, the least recently used ones are
        /// deleted.
        /// </summary>
        public long MaximumSize { get; }

        public DocumentCacheOptions(string name, long maximumSize)
        {
            Name = name ?? string.Empty;
            MaximumSize = maximumSize;
        }
    }
}
