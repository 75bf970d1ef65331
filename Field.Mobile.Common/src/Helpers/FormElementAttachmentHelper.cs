using System.IO;

namespace Field.Mobile.Common.Helpers
{
    public static class FormElementAttachmentHelper
    {
        /// <summary>
        /// The file type of a form attachment is its extension without the dot ("photo.jpg" gives
        /// "jpg"); a name without one gives an empty type.
        /// </summary>
        public static string FileTypeFromFileName(string fileName)
        {
            return Path.GetExtension(fileName ?? string.Empty).TrimStart('.');
        }
    }
}
