namespace Field.Mobile.Common.Converters
{
  using System;
  using System.Globalization;
  using Field.Mobile.Common.Enums;
  using Field.Strings;
  using Xamarin.Forms;

  /// <summary>
  /// Converts the <see cref="AttachmentType"/> to the relevant SVG icon
  /// </summary>
  public class AttachmentTypeToSvgIconConverter : IValueConverter
  {
      #region IValueConverter

      /// <summary>
      /// Converts an AttachmentType to an SVG icon name
      /// </summary>
      /// <param name="value">The value produced by the binding source.</param>
      /// <param name="targetType">The type of the binding target property.</param>
      /// <param name="parameter">The converter parameter to use.</param>
      /// <param name="culture">The culture to use in the converter.</param>
      /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
          // Null or any value that is not an AttachmentType returns null, so the icon binding gets
          // no image instead of throwing.
          if (value == null || !(value is AttachmentType attachmentType))
          {
              return null;
          }

          switch (attachmentType)
          {
              case AttachmentType.Other:
                  return "Files.svg";
              // Word documents show the same generic file icon as other files.
              case AttachmentType.Word:
                  return "Files.svg";
              case AttachmentType.Image:
                  return "Photo.svg";
              case AttachmentType.Pdf:
                  return "PDF.svg";
              // Any enum value not listed above, including ones added later, falls back to the
              // generic file icon.
              default:
                  return "Files.svg";
          }
      }

      /// <summary>
      /// Converting an SVG icon back to an AttachmentType is not supported
      /// </summary>
      /// <param name="value">The value that is produced by the binding target.</param>
      /// <param name="targetType">The type to convert to.</param>
      /// <param name="parameter">The converter parameter to use.</param>
      /// <param name="culture">The culture to use in the converter.</param>
      /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
          // Only one-way bindings are supported; a two-way binding throws here.
          throw new NotSupportedException();
      }

      #endregion
  }
}
