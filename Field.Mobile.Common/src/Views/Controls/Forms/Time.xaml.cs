/*
 * A time field whose nullable Value binds two-way. Tapping the set-time control fills Value with
 * TimeProvider's current time, then shows and focuses the nullable picker.
 */
using System;
using Field.Mobile.Common.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Time
    {
        public static BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value), typeof(DateTimeOffset?), typeof(Date), default(DateTimeOffset?), BindingMode.TwoWay);

        public DateTimeOffset? Value
        {
            get => (DateTimeOffset?)GetValue(ValueProperty);
            set
            {
                if (Equals(Value, value))
                    return;

                SetValue(ValueProperty, value);
                OnPropertyChanged();
            }
        }

        public Time()
        {
            InitializeComponent();
        }

        private void SetTimeTapped(object sender, EventArgs e)
        {
            // The whole update runs on the main thread because it changes visible controls, and
            // Value is assigned before the picker is shown and focused.
            Device.BeginInvokeOnMainThread(() =>
            {
                Value = TimeProvider.Current.Now;
                NullableTimePicker.IsVisible = true;
                NullableTimePicker.Focus();
            });
        }
    }
}
