/*
 * Draws five star buttons and fills them up to Value; each star sets Value to its own number on
 * click, and the value change redraws the stars through OnValueChanged.
 */
using System.Linq;
using DralaRix.Forms.Style;
using Xamarin.Forms;

namespace DralaRix.Forms.Views.Controls
{
    /// <summary>
    /// Five stars; Value is the number of the star tapped last, null before any.
    /// </summary>
    public class Rating : ContentView
    {
        public const int StarCount = 5;

        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(int?), typeof(Rating), null, BindingMode.TwoWay, propertyChanged: OnValueChanged);

        public int? Value
        {
            get => (int?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        private readonly Button[] _stars;

        public Rating()
        {
            // Range starts at 1, so the star at index i sets Value to i + 1.
            _stars = Enumerable.Range(1, StarCount).Select(CreateStar).ToArray();
            var layout = new StackLayout { Orientation = StackOrientation.Horizontal };
            foreach (var star in _stars)
                layout.Children.Add(star);
            Content = layout;
            ShowValue();
        }

        private Button CreateStar(int value)
        {
            var star = new Button { BackgroundColor = Color.Transparent, FontSize = 24, TextColor = Colors.BritetecGray };
            star.Clicked += (sender, e) => Value = value;
            return star;
        }

        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as Rating)?.ShowValue();
        }

        private void ShowValue()
        {
            for (int i = 0; i < _stars.Length; i++)
                _stars[i].Text = Value > i ? "★" : "☆";
        }
    }
}
