using System;

namespace DralaRix.DocumentCache
{
    /// <summary>
    /// Thrown when a document's file is not in the cache and cannot be fetched: the device is
    /// offline, or its source gave no data.
    /// </summary>
    public class DocumentNotCachedException : Exception
    {
        public DocumentNotCachedException(string message)
            : base(message)
        {
        }
    }
}
