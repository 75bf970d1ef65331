/*
 * Wraps a 20-unit tinted SVG in a padded view whose tap recognizer runs a bound command. The
 * image's source and tint follow the view's own SvgImageSource and ImageColor.
 */
using System.Windows.Input;
using Field.Mobile.Common.Style;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// An icon that acts as a button: the SVG at SvgImageSource, painted in ImageColor; a tap runs
    /// ButtonCommand when it can execute.
    /// </summary>
    public class SvgImageButton : ContentView
    {
        public static readonly BindableProperty SvgImageSourceProperty = BindableProperty.Create(nameof(SvgImageSource), typeof(string), typeof(SvgImageButton));
        public static readonly BindableProperty ImageColorProperty = BindableProperty.Create(nameof(ImageColor), typeof(Color), typeof(SvgImageButton), Color.Default);
        public static readonly BindableProperty ButtonCommandProperty = BindableProperty.Create(nameof(ButtonCommand), typeof(ICommand), typeof(SvgImageButton));

        public SvgImageButton()
        {
            // InputTransparent lets taps on the image reach the recognizer on this view.
            var image = new TintedSvgImage { HeightRequest = 20, WidthRequest = 20, InputTransparent = true };
            image.SetBinding(TintedSvgImage.SourceProperty, new Binding(nameof(SvgImageSource), source: this));
            image.SetBinding(TintedSvgImage.TintColorProperty, new Binding(nameof(ImageColor), source: this));

            // Five units of padding on every side widen the tappable area to about 30 by 30 around
            // the 20-unit icon.
            Padding = new Thickness(5);
            Content = image;
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(OnTapped) });
        }

        public string SvgImageSource { get => (string)GetValue(SvgImageSourceProperty); set => SetValue(SvgImageSourceProperty, value); }
        public Color ImageColor { get => (Color)GetValue(ImageColorProperty); set => SetValue(ImageColorProperty, value); }
        public ICommand ButtonCommand { get => (ICommand)GetValue(ButtonCommandProperty); set => SetValue(ButtonCommandProperty, value); }

        private void OnTapped()
        {
            // A disabled view or a missing command ignores the tap. CanExecute is asked with the
            // same null parameter that Execute receives.
            if (IsEnabled && ButtonCommand?.CanExecute(null) == true)
            {
                ButtonCommand.Execute(null);
            }
        }
    }
}
