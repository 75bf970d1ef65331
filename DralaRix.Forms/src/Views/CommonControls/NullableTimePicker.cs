using System;
using Xamarin.Forms;

namespace DralaRix.Forms.Views.CommonControls
{
    /// <summary>
    /// A time picker whose time can be empty: NullableTime follows the picked time, and a null
    /// NullableTime leaves the picker as it is.
    /// </summary>
    public class NullableTimePicker : TimePicker
    {
        public static readonly BindableProperty NullableTimeProperty = BindableProperty.Create(nameof(NullableTime), typeof(TimeSpan?), typeof(NullableTimePicker), null, BindingMode.TwoWay, propertyChanged: OnNullableTimeChanged);

        public TimeSpan? NullableTime
        {
            get => (TimeSpan?)GetValue(NullableTimeProperty);
            set => SetValue(NullableTimeProperty, value);
        }

        private static void OnNullableTimeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is TimeSpan time)
                ((NullableTimePicker)bindable).Time = time;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(Time) && NullableTime != Time)
                NullableTime = Time;
        }
    }
}
