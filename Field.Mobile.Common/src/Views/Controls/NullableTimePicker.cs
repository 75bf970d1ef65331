/*
 * Extends the time picker with a two-way bindable nullable time. Setting NullableTime, or a new
 * binding context, runs UpdateTime, which copies a value into Time and reapplies any saved Format,
 * or saves Format when null. Time changes, and the control turning visible, flow back into
 * NullableTime and then execute TimeChangedCommand.
 */
using System;
using Xamarin.Forms;
using System.Windows.Input;

namespace Field.Mobile.Common.Views.Controls
{
    public class NullableTimePicker : TimePicker
    {
        /// <summary>
        /// The callback runs UpdateTime for binding-driven changes as well as the setter.
        /// </summary>
        public static readonly BindableProperty NullableTimeProperty = BindableProperty.Create(nameof(NullableTime),
            typeof(TimeSpan?), typeof(NullableTimePicker), null, BindingMode.TwoWay, propertyChanged: OnBindingChanged);

        public static readonly BindableProperty TimeChangedCommandProperty = BindableProperty.Create(nameof(TimeChangedCommand),
            typeof(ICommand), typeof(NullableTimePicker), null, BindingMode.OneWay);

        /// <summary>
        /// Format saved while NullableTime is null, reapplied once a value arrives.
        /// </summary>
        private string _format = null;


        private static void OnBindingChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var x = (NullableTimePicker) bindable;
            x.UpdateTime();
        }

        public ICommand TimeChangedCommand
        {
            get { return (ICommand) GetValue(TimeChangedCommandProperty); }
            set
            {
                if (Equals(TimeChangedCommand, value)) return;
                SetValue(TimeChangedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        private void UpdateTime()
        {
            if (NullableTime.HasValue)
            {
                if(_format != null)
                    this.Format = _format;
                this.Time = NullableTime.Value;
            }
            else
            {
                // Time is left unchanged, so the picker keeps showing its previous time.
                _format = Format;
            }
        }

        public TimeSpan? NullableTime
        {
            get { return (TimeSpan?) GetValue(NullableTimeProperty); }
            set
            {
                if (Equals(NullableTime, value)) return;
                SetValue(NullableTimeProperty, value);
                UpdateTime();
                OnPropertyChanged();
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            UpdateTime();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // On becoming visible, a null NullableTime is replaced by the picker's current Time;
            // the command always receives a null parameter.
            if (propertyName == nameof(Time) || (propertyName == nameof(IsVisible) && IsVisible))
            {
                NullableTime = Time;
                TimeChangedCommand?.Execute(null);
            }
        }
    }
}
