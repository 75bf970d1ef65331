// Stands in for the XF.Material package (XF.Material.Forms.UI.MaterialChip): a chip showing a text
// and an action image; tapping the image raises ActionImageTapped and runs ActionImageTappedCommand.
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace XF.Material.Forms.UI
{
    /// <summary>
    /// The chip is drawn as a plain padded row of label and image with no rounded chip shape of its
    /// own, unlike XF.Material's chip.
    /// </summary>
    public class MaterialChip : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(MaterialChip), null,
            propertyChanged: (bindable, oldValue, newValue) => ((MaterialChip)bindable)._label.Text = (string)newValue);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(MaterialChip), Color.Default,
            propertyChanged: (bindable, oldValue, newValue) => ((MaterialChip)bindable)._label.TextColor = (Color)newValue);

        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(MaterialChip), 14d,
            propertyChanged: (bindable, oldValue, newValue) => ((MaterialChip)bindable)._label.FontSize = (double)newValue);

        public static readonly BindableProperty ActionImageProperty = BindableProperty.Create(nameof(ActionImage), typeof(ImageSource), typeof(MaterialChip), null,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var chip = (MaterialChip)bindable;
                chip._actionImage.Source = (ImageSource)newValue;
                chip._actionImage.IsVisible = newValue != null;
            });

        public static readonly BindableProperty ActionImageTappedCommandProperty = BindableProperty.Create(nameof(ActionImageTappedCommand), typeof(ICommand), typeof(MaterialChip));

        private readonly Label _label = new Label { VerticalOptions = LayoutOptions.Center, FontSize = 14d };
        private readonly Image _actionImage = new Image { WidthRequest = 18, HeightRequest = 18, VerticalOptions = LayoutOptions.Center, IsVisible = false };

        public MaterialChip()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => OnActionImageTapped();
            _actionImage.GestureRecognizers.Add(tap);
            Padding = new Thickness(12, 4, 8, 4);
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 6, Children = { _label, _actionImage } };
        }

        public event EventHandler ActionImageTapped;

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }

        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }

        public ImageSource ActionImage { get => (ImageSource)GetValue(ActionImageProperty); set => SetValue(ActionImageProperty, value); }

        public ICommand ActionImageTappedCommand { get => (ICommand)GetValue(ActionImageTappedCommandProperty); set => SetValue(ActionImageTappedCommandProperty, value); }

        /// <summary>
        /// The tap on the action image: the event first, then the command with this chip as its parameter.
        /// </summary>
        private void OnActionImageTapped()
        {
            ActionImageTapped?.Invoke(this, EventArgs.Empty);
            if (ActionImageTappedCommand?.CanExecute(this) == true)
            {
                ActionImageTappedCommand.Execute(this);
            }
        }
    }
}
