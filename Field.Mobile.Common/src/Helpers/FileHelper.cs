using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models.Enums;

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

        /// <summary>
        /// What a file is shown as, from its extension (any case): a PDF; an Office, iWork or CAD
        /// file, which is shown converted to PDF; a web page; an image the platform can show;
        /// otherwise Other.
        /// </summary>
        public static FileType GetFileType(string fileExtension, IRuntimePlatformService runtimePlatformService)
        {
            var extension = (fileExtension ?? string.Empty).TrimStart('.').ToUpperInvariant();
            switch (extension)
            {
                case "PDF":
                    return FileType.Pdf;
                case "DOC":
                case "DOCX":
                case "XLS":
                case "XLSX":
                case "PPT":
                case "PPTX":
                case "RTF":
                    return FileType.Ms;
                case "PAGES":
                case "NUMBERS":
                case "KEY":
                    return FileType.Iw;
                case "DWG":
                case "DXF":
                    return FileType.Cad;
                case "HTM":
                case "HTML":
                case "TXT":
                    return FileType.WebPage;
            }

            return runtimePlatformService?.SupportedImageExtensions.Contains(extension) == true ? FileType.Image : FileType.Other;
        }

        /// <summary>
        /// The icon of a file, from its extension: PDF, Word, Excel, image, drawing, else Other.
        /// </summary>
        public static FileIconType GetFileIconType(string fileExtension, IRuntimePlatformService runtimePlatformService)
        {
            var extension = (fileExtension ?? string.Empty).TrimStart('.').ToUpperInvariant();
            switch (extension)
            {
                case "DOC":
                case "DOCX":
                    return FileIconType.Word;
                case "XLS":
                case "XLSX":
                    return FileIconType.Excel;
            }

            switch (GetFileType(extension, runtimePlatformService))
            {
                case FileType.Pdf:
                    return FileIconType.Pdf;
                case FileType.Image:
                    return FileIconType.Image;
                case FileType.Cad:
                    return FileIconType.Drawing;
                default:
                    return FileIconType.Other;
            }
        }

        /// <summary>
        /// The icon of a folder: public or private, dimmed while inactive or disabled (pending,
        /// in conflict or failed to send); a plain folder shows as public.
        /// </summary>
        public static FileIconType GetFolderIconType(FolderType folderType)
        {
            switch (folderType)
            {
                case FolderType.Private:
                    return FileIconType.PrivateFolder;
                case FolderType.InactivePrivate:
                    return FileIconType.InactivePrivateFolder;
                case FolderType.InactivePublic:
                case FolderType.DisabledFolder:
                case FolderType.DisabledFolderFromFolder:
                    return FileIconType.InactivePublicFolder;
                default:
                    return FileIconType.PublicFolder;
            }
        }

        /// <summary>
        /// A byte count (as its digits) as a size with its unit, e.g. "1536" gives "1.5 KB"; text
        /// that is no number gives an empty string.
        /// </summary>
        public static string FormatByteSizeWithSuffix(string byteCount)
        {
            return long.TryParse(byteCount, out var bytes)
                ? (string)new FileSizeConverter().Convert(bytes, typeof(string), null, CultureInfo.CurrentCulture)
                : string.Empty;
        }

        /// <summary>
        /// When a file was last changed, as a short date in the current culture; empty when not
        /// known.
        /// </summary>
        public static string FormatModifiedDate(DateTimeOffset? modifiedDate)
        {
            return modifiedDate?.LocalDateTime.ToString("d", CultureInfo.CurrentCulture) ?? string.Empty;
        }

        /// <summary>
        /// The issue date of a drawing revision as shown in lists, in the current culture's long
        /// date pattern; the time of day is not shown.
        /// </summary>
        public static string FormatIssuedDate(DateTime issuedDate)
        {
            return issuedDate.ToString("D", CultureInfo.CurrentCulture);
        }
    }
}
