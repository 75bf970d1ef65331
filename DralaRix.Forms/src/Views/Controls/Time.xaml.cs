/*
 * A content view that holds an optional time of day in a two-way bindable property, and sets it to
 * the current time when tapped, then shows and focuses a picker.
 */
namespace DralaRix.Forms.Views.Controls
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Time : ContentView
    {
        #region ValueProperty

        /// <summary>Backing storage for the <see cref="Value" /> property.</summary>
        public static BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(TimeSpan?), typeof(Time), null, BindingMode.TwoWay);

        #endregion
        #region Properties

        public TimeSpan? Value
        {
            get => (TimeSpan?)GetValue(ValueProperty);
            set
            {
                // Equal values, including two nulls, return early, so reassigning the same time
                // sends no change notification.
                if (Value.Equals(value)) { return; }
                SetValue(ValueProperty, value);
                OnPropertyChanged(nameof(Value));
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Constructs an instance of <see cref="Time"/>.
        /// </summary>
        public Time()
        {
            InitializeComponent();
        }

        private void SetTimeTapped(object sender, EventArgs e)
        {
            // The body touches view elements, so it is queued onto the UI thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                // Only the time of day from the provider's current moment is kept; the date part
                // is dropped.
                Value = Helpers.TimeProvider.Current.Now.TimeOfDay;
                NullableTimePicker.IsVisible = true;
                NullableTimePicker.Focus();
            });
        }

        #endregion
    }
}
