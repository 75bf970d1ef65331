/*
 * Builds a circular, fixed-size badge whose fill, border and text colors follow IsSelected, and
 * whose tap passes SelectedCommandParameter to SelectedCommand. The caller picks the size and font
 * size in the constructor. Colors are applied once there and again through ShowSelection on each
 * IsSelected change.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// A round badge with a short text (a weekday) that shows whether it is selected; a tap runs
    /// SelectedCommand with SelectedCommandParameter.
    /// </summary>
    public class SelectableNameBadge : Frame
    {
        public static readonly BindableProperty BadgeTextProperty = BindableProperty.Create(nameof(BadgeText), typeof(string), typeof(SelectableNameBadge));
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(SelectableNameBadge), false, propertyChanged: (b, o, n) => ((SelectableNameBadge)b).ShowSelection());
        public static readonly BindableProperty SelectedCommandProperty = BindableProperty.Create(nameof(SelectedCommand), typeof(ICommand), typeof(SelectableNameBadge));
        public static readonly BindableProperty SelectedCommandParameterProperty = BindableProperty.Create(nameof(SelectedCommandParameter), typeof(object), typeof(SelectableNameBadge));

        private readonly Label _label;

        public SelectableNameBadge(double size, double fontSize)
        {
            HeightRequest = WidthRequest = size;
            // A corner radius of half the side turns the square into a circle: size 40 gives width
            // and height 40 and radius 20.
            CornerRadius = (float)(size / 2);
            Padding = 0;
            HasShadow = false;
            HorizontalOptions = VerticalOptions = LayoutOptions.Center;
            _label = new Label { FontSize = fontSize, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            _label.SetBinding(Label.TextProperty, new Binding(nameof(BadgeText), source: this));
            Content = _label;
            // The command runs without a CanExecute check; a null command makes the tap do
            // nothing.
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => SelectedCommand?.Execute(SelectedCommandParameter)) });
            // This call is needed because the IsSelected handler fires only on a change; without
            // it the badge would have no selection colors until the first change.
            ShowSelection();
        }

        public string BadgeText { get => (string)GetValue(BadgeTextProperty); set => SetValue(BadgeTextProperty, value); }
        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }
        public ICommand SelectedCommand { get => (ICommand)GetValue(SelectedCommandProperty); set => SetValue(SelectedCommandProperty, value); }
        public object SelectedCommandParameter { get => GetValue(SelectedCommandParameterProperty); set => SetValue(SelectedCommandParameterProperty, value); }

        private void ShowSelection()
        {
            // Selected gives a blue fill, blue border and white text; unselected gives an aluminum
            // fill, dark steel border and dark asphalt text.
            BackgroundColor = IsSelected ? DralaRix.Forms.Style.Colors.BritetecBlue : DralaRix.Forms.Style.Colors.BritetecAluminum;
            BorderColor = IsSelected ? DralaRix.Forms.Style.Colors.BritetecBlue : DralaRix.Forms.Style.Colors.BritetecSteelDark;
            // Skips the label if this runs before the constructor has created it.
            if (_label != null)
                _label.TextColor = IsSelected ? DralaRix.Forms.Style.Colors.BritetecWhite : DralaRix.Forms.Style.Colors.BritetecAsphaltDark;
        }
    }
}
