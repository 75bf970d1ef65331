using System.Windows.Input;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// The tappable "selected item" row that this part's and the modules' pages name here;
    /// DralaRix.Forms draws it. Given an ItemClearedCommand, a clear mark shows beside a
    /// selection: tapping it empties the selection and runs the command.
    /// </summary>
    public class TappableSelectedItemControl : DralaRix.Forms.Views.CommonControls.TappableSelectedItemControl
    {
        public static readonly BindableProperty ItemClearedCommandProperty = BindableProperty.Create(nameof(ItemClearedCommand), typeof(ICommand), typeof(TappableSelectedItemControl));

        public ICommand ItemClearedCommand
        {
            get => (ICommand)GetValue(ItemClearedCommandProperty);
            set => SetValue(ItemClearedCommandProperty, value);
        }

        public static readonly BindableProperty IsMultiSelectProperty = BindableProperty.Create(nameof(IsMultiSelect), typeof(bool), typeof(TappableSelectedItemControl), false);

        /// <summary>
        /// A row for several items: it shows DisplayText (e.g. "3 people") whenever there is one.
        /// </summary>
        public bool IsMultiSelect
        {
            get => (bool)GetValue(IsMultiSelectProperty);
            set => SetValue(IsMultiSelectProperty, value);
        }

        private readonly Label _clearMark = new Label { Text = "✕", IsVisible = false, TextColor = Common.Style.Colors.BritetecGravel, VerticalOptions = LayoutOptions.Center };

        public TappableSelectedItemControl()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                SelectedItem = null;
                ItemClearedCommand?.Execute(null);
            };
            _clearMark.GestureRecognizers.Add(tap);
            ((StackLayout)Content).Children.Insert(1, _clearMark);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (IsMultiSelect && (propertyName == nameof(IsMultiSelect) || propertyName == nameof(DisplayText)))
            {
                UseSelectedItemName = true;
                SelectedItem = string.IsNullOrEmpty(DisplayText) ? null : DisplayText;
            }
            if (propertyName == nameof(SelectedItem) || propertyName == nameof(ItemClearedCommand))
                _clearMark.IsVisible = SelectedItem != null && ItemClearedCommand != null;
        }
    }
}
