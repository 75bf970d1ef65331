/*
 * Wraps a Syncfusion numeric text box as a reusable decimal input whose label, format, decimal
 * digits and maximum are bindable properties, and whose nullable decimal Value binds two-way by
 * default. On platforms other than Android, the inner box binds straight to Value. On Android it
 * binds to the intermediate ComponentValue instead. Value changes are copied into ComponentValue
 * by the Value property-changed callback, and user edits return through the box's value-changed
 * handler. The SetByVM flag keeps those two paths from feeding each other.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Syncfusion.SfNumericTextBox.XForms;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DecimalEntry : ContentView
    {
        public static readonly BindableProperty EntryLabelProperty =
            BindableProperty.Create("EntryLabel",
                typeof(string), typeof(DecimalEntry),
                default(string),
                propertyChanged: null,
                defaultValueCreator: null,
                defaultBindingMode: BindingMode.OneWay);
        public string EntryLabel
        {
            get
            {
                return (string)GetValue(EntryLabelProperty);
            }
            set
            {
                // Bindings write through SetValue directly, so this early return only skips
                // redundant work when code assigns the property.
                if (EntryLabel == value)
                    return;
                SetValue(EntryLabelProperty, value);
                OnPropertyChanged(nameof(EntryLabel));
            }
        }

        /// <summary>
        /// TwoWay by default, so Android user edits assigned through the setter reach the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create("Value",
                typeof(decimal?), typeof(DecimalEntry),
                default(decimal?),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnValueTypePropertyChanged);
        public decimal? Value
        {
            get
            {
                return (decimal?)GetValue(ValueProperty);
            }
            set
            {
                if (Value == value)
                    return;
                SetValue(ValueProperty, value);
                OnPropertyChanged(nameof(Value));
            }
        }

        public static readonly BindableProperty TypeFormatProperty =
            BindableProperty.Create(nameof(TypeFormat),
                typeof(string), typeof(DecimalEntry),
                "n",
                defaultValueCreator: null,
                defaultBindingMode: BindingMode.OneWay);

        public string TypeFormat
        {
            get
            {
                return (string)GetValue(TypeFormatProperty);
            }
            set
            {
                if (TypeFormat == value) return;
                SetValue(TypeFormatProperty, value);
                OnPropertyChanged(nameof(TypeFormat));
            }
        }

        public static readonly BindableProperty MaxDecimalDigitsProperty =
            BindableProperty.Create(nameof(MaxDecimalDigits),
                typeof(int), typeof(DecimalEntry), 2,
                defaultBindingMode: BindingMode.OneWay);
        public int MaxDecimalDigits
        {
            get
            {
                return (int)GetValue(MaxDecimalDigitsProperty);
            }
            set
            {
                if (MaxDecimalDigits == value) return;
                SetValue(MaxDecimalDigitsProperty, value);
                OnPropertyChanged(nameof(MaxDecimalDigits));
            }
        }

        public static readonly BindableProperty MaxValueProperty =
            BindableProperty.Create(nameof(MaxValue),
                typeof(double?), typeof(DecimalEntry),
                default(double?),
                defaultBindingMode: BindingMode.OneWay);
        public double? MaxValue
        {
            get
            {
                return (double?)GetValue(MaxValueProperty);
            }
            set
            {
                if (MaxValue == value)
                    return;
                SetValue(MaxValueProperty, value);
                OnPropertyChanged(nameof(MaxValue));
            }
        }

        public DecimalEntry()
        {
            InitializeComponent();

            // On Android the box goes through ComponentValue so the callback and handler decide
            // when Value changes.
            if (Device.RuntimePlatform == Device.Android)
            {
                numericEntryBox.SetBinding(SfNumericTextBox.ValueProperty, new Binding("ComponentValue", source: this));
            }
            else
            {
                numericEntryBox.SetBinding(SfNumericTextBox.ValueProperty, new Binding("Value", source: this));
            }

            if (Device.RuntimePlatform == Device.UWP)
            {
                numericEntryBox.HeightRequest = 30;
            }
        }


        /// <summary>
        /// True only while the callback pushes a new Value into ComponentValue, so the handler
        /// ignores the box's resulting change event.
        /// </summary>
        protected bool SetByVM = false;

        private decimal? _componentValue;
        /// <summary>
        /// Plain property raising PropertyChanged, serving as the box's binding source on Android.
        /// </summary>
        public decimal? ComponentValue
        {
            get => _componentValue;
            set
            {
                if (ComponentValue == value)
                    return;
                _componentValue = value;
                OnPropertyChanged(nameof(ComponentValue));
            }
        }



        /// <summary>
        /// Example on Android: Value is set to 5.25 while ComponentValue is null. They differ, so
        /// ComponentValue becomes 5.25 under SetByVM and the binding updates the box. An equal
        /// ComponentValue leaves everything untouched.
        /// </summary>
        private static void OnValueTypePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if(Device.RuntimePlatform == Device.Android)
            {
                if (bindable is DecimalEntry decimalEntry && decimalEntry.ComponentValue != (decimal?)newvalue)
                {
                    // Raised before and cleared after the assignment so that a ValueChanged raised
                    // synchronously during it is skipped.
                    decimalEntry.SetByVM = true;
                    decimalEntry.ComponentValue = (decimal?)newvalue;
                    decimalEntry.SetByVM = false;
                }
            }
        }

        /// <summary>
        /// On Android, a user edit, seen while SetByVM is false, is cast to decimal? and assigned
        /// to Value, which re-enters the callback to sync ComponentValue. Elsewhere the direct
        /// binding already carries the value.
        /// </summary>
        void numericEntryBox_ValueChanged(object sender, Syncfusion.SfNumericTextBox.XForms.ValueEventArgs e)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                if (!SetByVM)
                {
                    Value = (decimal?)e.Value;
                }
            }

        }
    }
}
