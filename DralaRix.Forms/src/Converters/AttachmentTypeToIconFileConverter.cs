/*
 * Maps an AttachmentType binding value to one of the embedded SVG resource paths in
 * SVGResourcePaths, for use as an attachment icon. Pdf, Word, Excel and Image each get their own
 * icon, while Other and any unlisted enum value fall back to the generic file icon. Conversion is
 * one-way, and ConvertBack throws.
 */
using System;
using DralaRix.Forms.Enums;
using DralaRix.Forms.Helpers;
using Xamarin.Forms;

namespace DralaRix.Forms.Converters
{
    public class AttachmentTypeToIconFileConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value makes this unboxing cast throw instead of reaching the fallback.
            var attachmentType = ( AttachmentType)value;
            switch (attachmentType)
            {
                case AttachmentType.Pdf:
                    return SVGResourcePaths.FilePDF;
                case AttachmentType.Word:
                    return SVGResourcePaths.FileDocument;
                case AttachmentType.Excel:
                    return SVGResourcePaths.FileXls;
                case AttachmentType.Image:
                    return SVGResourcePaths.FilePhoto;
                case AttachmentType.Other:
                    return SVGResourcePaths.File;
            }
            return SVGResourcePaths.File;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
