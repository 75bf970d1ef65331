using System;

namespace DralaRix.DocumentCache
{
    /// <summary>
    /// A document that the document cache keeps on disk. Its file is named by
    /// <see cref="FileId"/> and <see cref="Extension"/>, which is all the cache needs to find or
    /// delete it.
    /// </summary>
    public abstract class Document
    {
        /// <summary>
        /// The key of the cached file.
        /// </summary>
        public Guid FileId { get; set; }

        /// <summary>
        /// The file's extension, with or without its leading dot.
        /// </summary>
        public string Extension { get; set; }

        /// <summary>
        /// The size in bytes of the document's data, as its source gives it.
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// The name of the document's file in the cache folder.
        /// </summary>
        internal string CacheFileName
        {
            get
            {
                var extension = Extension ?? string.Empty;
                if (extension.Length > 0 && !extension.StartsWith("."))
                {
                    extension = "." + extension;
                }
                return FileId.ToString("D") + extension;
            }
        }
    }
}
