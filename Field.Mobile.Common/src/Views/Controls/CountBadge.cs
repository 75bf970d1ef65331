/*
 * Shows a count string as a small round badge filled with a chosen color. Count and BadgeColor are
 * bindable properties, and the constructor builds a fixed 20 by 20 frame holding one label. The
 * label's text and background are bound to those two properties, so changing either one redraws
 * the badge.
 */
using System;
using Field.Mobile.Common.Style;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public class CountBadge : Frame
    {
        public static BindableProperty CountProperty =
            BindableProperty.Create(
                propertyName: nameof(Count),
                returnType: typeof(string),
                declaringType: typeof(CountBadge),
                defaultValue: string.Empty,
                defaultBindingMode: BindingMode.OneWay);

        public static BindableProperty BadgeColorProperty =
            BindableProperty.Create(
                propertyName: nameof(BadgeColor),
                returnType: typeof(Color),
                declaringType: typeof(CountBadge),
                defaultValue: Color.Default,
                defaultBindingMode: BindingMode.OneWay);

        public string Count
        {
            get => (string)GetValue(CountProperty);
            set
            {
                // The setter returns early on an identical string, so repeated assignments raise
                // no change notification. Because the comparison is ordinal, "a" and "A" count as
                // different values.
                if (string.Equals(Count, value, StringComparison.Ordinal) == true)
                {
                    return;
                }

                SetValue(CountProperty, value);
                OnPropertyChanged(nameof(Count));
            }
        }

        public Color BadgeColor
        {
            get => (Color)GetValue(BadgeColorProperty);
            set
            {
                // The color is handled the same way: assigning an equal color does nothing.
                if (BadgeColor == value)
                {
                    return;
                }

                SetValue(BadgeColorProperty, value);
                OnPropertyChanged(nameof(BadgeColor));
            }
        }

        public CountBadge()
        {
            HeightRequest = 20;
            WidthRequest = 20;
            // A corner radius of half the 20-unit size turns the square frame into a circle.
            // Clipping keeps the label's background inside that circle.
            CornerRadius = 10;
            Padding = 0;
            Margin = 0;
            HasShadow = false;
            IsClippedToBounds = true;

            var countLabel = new Label
            {
                FontSize = 14,
                WidthRequest = 20,
                TextColor = Colors.BritetecWhite,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };

            // Using this as the binding source makes the label read the badge's own property, not
            // whatever BindingContext it inherits.
            countLabel.SetBinding(Label.TextProperty, new Binding(nameof(Count), BindingMode.OneWay, null, null, null, this));
            // The color goes on the label's background rather than the frame's. With zero padding,
            // the label fills the whole circle.
            countLabel.SetBinding(Label.BackgroundColorProperty, new Binding(nameof(BadgeColor), BindingMode.Default, null, null, null, this));

            Content = countLabel;
        }
    }
}
