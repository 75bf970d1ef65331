/*
 * A control that holds a nullable date in a two-way bindable Value; a tap handler sets it to the
 * current time and shows and focuses the date picker.
 */
using System;
using DralaRix.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms.Views.Controls {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Date : ContentView {
        public static BindableProperty ValueProperty = BindableProperty.Create("Value", typeof(DateTimeOffset?), typeof(Date), null, BindingMode.TwoWay);

        public DateTimeOffset? Value {
            get => (DateTimeOffset?)base.GetValue(ValueProperty);
            set {
                // Equal values return early, so no SetValue or extra change notification runs for
                // them.
                if (Nullable.Equals(Value, value)) return;
                base.SetValue(ValueProperty, value);
                this.OnPropertyChanged("Value");
            }
        }

        public Date() {
            InitializeComponent();
        }

        private void SetDateTapped(object sender, EventArgs e) {
            // The picker changes are queued onto the main thread.
            Device.BeginInvokeOnMainThread(() => {
                Value = TimeProvider.Current.Now;
                DatePicker.IsVisible = true;
                DatePicker.Focus();
            });
        }
    }
}
