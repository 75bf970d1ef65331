using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// A list cell's background: aluminum while the cell is the selected one (the item shown
    /// beside the list), white otherwise. The cells name it inline as a markup extension.
    /// </summary>
    public class ItemCellSelectionToBackgroundColorConverter : IValueConverter, IMarkupExtension<IValueConverter>
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool selected && selected ? Style.Colors.BritetecAluminum : Style.Colors.BritetecWhite;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public IValueConverter ProvideValue(IServiceProvider serviceProvider) => this;

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => this;
    }
}
