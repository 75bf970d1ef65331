using System;
using Xamarin.Forms;

namespace DralaRix.Forms.Views.CommonControls
{
    /// <summary>
    /// A date picker whose date can be empty: NullableDate follows the picked date, and a null
    /// NullableDate leaves the picker as it is.
    /// </summary>
    public class NullableDatePicker : DatePicker
    {
        public static readonly BindableProperty NullableDateProperty = BindableProperty.Create(nameof(NullableDate), typeof(DateTime?), typeof(NullableDatePicker), null, BindingMode.TwoWay, propertyChanged: OnNullableDateChanged);

        public DateTime? NullableDate
        {
            get => (DateTime?)GetValue(NullableDateProperty);
            set => SetValue(NullableDateProperty, value);
        }

        private static void OnNullableDateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is DateTime date)
                ((NullableDatePicker)bindable).Date = date.Date;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Keeps the time of day of the value it replaces; only the day changes.
            if (propertyName == nameof(Date) && NullableDate?.Date != Date)
                NullableDate = Date + (NullableDate?.TimeOfDay ?? TimeSpan.Zero);
        }
    }
}
