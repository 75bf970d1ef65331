using System.IO;

namespace Field.Mobile.Common.Helpers
{
    /// <summary>
    /// Helpers for the names of files kept or shown by the app.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// The extension of a file name without its leading dot, e.g. "jpg" for "site.jpg"; empty
        /// when the name has none.
        /// </summary>
        public static string GetFileExtension(string fileName)
        {
            return Path.GetExtension(fileName ?? string.Empty).TrimStart('.');
        }
    }
}
