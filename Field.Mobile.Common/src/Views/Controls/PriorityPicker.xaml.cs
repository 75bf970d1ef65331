/*
 * A three-way priority selector: the bindable Priority property holds the state, and SetUiState
 * repaints the low, medium and high labels from it. Tap handlers write the property, and both the
 * property-changed callback and the handlers trigger the repaint.
 */
using System;

namespace Field.Mobile.Common.Views.Controls
{
    using Field.Mobile.Common.Enums;
    using Field.Mobile.Common.Style;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PriorityPicker : ContentView
    {
        private static readonly Color UnselectedBackgroundColor = Colors.BritetecSteelDark;
        private static readonly Color UnselectedTextColor = Colors.BritetecAsphalt;
        private static readonly Color SelectedTextColor = Colors.BritetecWhite;

        /// <summary>
        /// Defaults to Medium and binds two-way, so a tap flows back to the bound source;
        /// OnPriorityChanged repaints when a binding changes the value.
        /// </summary>
        public static BindableProperty PriorityProperty = BindableProperty.Create("Priority", typeof(Priority), typeof(PriorityPicker), Priority.Medium, BindingMode.TwoWay, null, OnPriorityChanged);

        public PriorityPicker()
        {
            this.InitializeComponent();
            // The default value does not raise the changed callback, so without this call the
            // labels would show no selection until the first change.
            this.SetUiState();
        }

        public Priority Priority
        {
            get => (Priority) this.GetValue(PriorityProperty);

            set
            {
                // An equal value returns early, skipping SetValue and the PropertyChanged
                // notification.
                if (this.Priority == value)
                {
                    return;
                }
                this.SetValue(PriorityProperty, value);
                this.OnPropertyChanged();
            }
        }

        private static void OnPriorityChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The static callback receives the object whose value changed, so only a
            // PriorityPicker is repainted.
            if (oldValue != newValue && bindable is PriorityPicker picker)
            {
                picker.SetUiState();
            }
        }

        private void SetUiState()
        {
            // For example, with Priority.Low the low label gets its own background and the
            // selected text color, while the medium and high labels get the unselected colors.
            this.LowPriorityLabel.BackgroundColor = this.Priority == Priority.Low ? Color.FromHex("#60D394") : UnselectedBackgroundColor;
            this.LowPriorityLabel.TextColor = this.Priority == Priority.Low ? SelectedTextColor : UnselectedTextColor;

            this.MediumPriorityLabel.BackgroundColor = this.Priority == Priority.Medium ? Color.FromHex("#FFCA3A") : UnselectedBackgroundColor;
            this.MediumPriorityLabel.TextColor = this.Priority == Priority.Medium ? SelectedTextColor : UnselectedTextColor;

            this.HighPriorityLabel.BackgroundColor = this.Priority == Priority.High ? Color.FromHex("#FF7279") : UnselectedBackgroundColor;
            this.HighPriorityLabel.TextColor = this.Priority == Priority.High ? SelectedTextColor : UnselectedTextColor;
        }

        private void OnLowPrioritySelected(object sender, EventArgs e)
        {
            this.Priority = Priority.Low;
            // Repaints even when Low was already set, because the setter then returns before the
            // callback can fire.
            this.SetUiState();
        }

        private void OnMediumPrioritySelected(object sender, EventArgs e)
        {
            this.Priority = Priority.Medium;
            this.SetUiState();
        }

        private void OnHighPrioritySelected(object sender, EventArgs e)
        {
            this.Priority = Priority.High;
            this.SetUiState();
        }
    }
}
