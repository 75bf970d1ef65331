/*
 * Holds an optional date-time that binds two-way and starts empty; tapping to set it fills in the
 * current time from the shared time provider, then shows and focuses the date picker.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Date : ContentView
    {
        public static BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(DateTimeOffset?), typeof(Date), null, BindingMode.TwoWay);
        public DateTimeOffset? Value
        {
            get => (DateTimeOffset?)GetValue(ValueProperty);
            set
            {
                // Equal values return early, so no extra change notification fires.
                if (Value == value) return;
                SetValue(ValueProperty, value);
                OnPropertyChanged();
            }
        }
        public Date()
        {
            InitializeComponent();
        }

        void SetDateTapped(object sender, EventArgs e)
        {
            // Runs on the main thread because it changes and focuses visible controls.
            Device.BeginInvokeOnMainThread(() =>
            {
                Value = Helpers.TimeProvider.Current.Now; 
                DatePicker.IsVisible = true;
                DatePicker.Focus();
            });
        } 
    }
}
