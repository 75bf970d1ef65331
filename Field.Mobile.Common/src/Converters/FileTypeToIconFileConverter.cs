/*
 * Picks the SVG resource for a file or folder icon: the value is parsed by name into FileIconType,
 * so both the enum and its string form work, and several kinds share a drawing, as the four folder
 * kinds share one folder icon; ConvertBack throws.
 */
using System;
using System.Globalization;
using Field.Mobile.Common.Helpers;
using Field.Models.Enums;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// A file's or folder's icon type (the FileIconType, or its name as the cells keep it) as
    /// the SVG drawn for it.
    /// </summary>
    public class FileTypeToIconFileConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or text naming no member falls back to the generic file icon; Enum.TryParse
            // also accepts a numeric string, which parses even when no member has that number and
            // then lands in the default case.
            if (value == null || !Enum.TryParse(value.ToString(), out FileIconType iconType))
                return SVGResourcePaths.File;

            switch (iconType)
            {
                case FileIconType.Pdf:
                    return SVGResourcePaths.FilePDFType;
                case FileIconType.Image:
                    return SVGResourcePaths.FileImgType;
                case FileIconType.PrivateFolder:
                case FileIconType.PublicFolder:
                case FileIconType.InactivePrivateFolder:
                case FileIconType.InactivePublicFolder:
                    return SVGResourcePaths.FolderNoImage;
                case FileIconType.Drawing:
                    return SVGResourcePaths.Drawings;
                case FileIconType.Document:
                    return SVGResourcePaths.Documents;
                case FileIconType.SUB:
                    return SVGResourcePaths.Submittals;
                // None is the only parsed kind that returns null, giving the image no source,
                // unlike unparseable input, which gets the file icon.
                case FileIconType.None:
                    return null;
                default:
                    return SVGResourcePaths.File;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
