/*
 * Keeps a nullable double Value in step with the NumberEntry text, and shows DisplayText in
 * NumberLabel. Setting Value writes its string form into the entry through ValuePropertyChanged.
 * Text changes handled by OnNumberChanged are parsed back into Value.
 */
using DralaRix.Forms.Views.CommonControls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Number : ContentView
    {
        /// <summary>
        /// Two-way, so parsed input flows back to a bound source; the callback mirrors each change
        /// into the entry.
        /// </summary>
        public static BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double?), typeof(Number), null, BindingMode.TwoWay, propertyChanged: ValuePropertyChanged);

        public static BindableProperty DisplayTextProperty = BindableProperty.Create(nameof(DisplayText), typeof(string), typeof(Number), null, BindingMode.OneWay);

        public double? Value
        {
            get
            {
                return (double?)GetValue(ValueProperty);
            }
            set
            {
                if (Value == value)
                    return;

                SetValue(ValueProperty, value);
                OnPropertyChanged();
            }
        }

        public string DisplayText
        {
            get
            {
                return (string)GetValue(DisplayTextProperty);
            }
            set
            {
                if (string.Equals(DisplayText, value, StringComparison.Ordinal))
                    return;

                SetValue(DisplayTextProperty, value);
                OnPropertyChanged();
            }
        }

        public Number()
        {
            InitializeComponent();
            // The binding's source is this view, so the label follows DisplayText whatever the
            // BindingContext is.
            NumberLabel.SetBinding(Label.TextProperty, new Binding(nameof(DisplayText), BindingMode.Default, null, null, null, this));
        }

        private static void ValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var number = bindable as Number;
            if (number != null)
            {
                // A null value clears the text; 2.5 becomes "2.5" under the current culture.
                number.NumberEntry.Text = (newValue as double?)?.ToString();
            }
        }

        public void OnNumberChanged(object sender, TextChangedEventArgs e)
        {
            var text = NumberEntry.Text;
            // "0" and empty text both end as an empty entry with Value 0. Writing the text "0"
            // back re-enters here, and the equality guard in Value stops the loop.
            if(text == "0" || text == string.Empty)
            {
                NumberEntry.Text = string.Empty;
                Value = 0;
                return;
            }

            // Unparsable text such as "abc" leaves Value unchanged.
            if (e.NewTextValue != null && double.TryParse(e.NewTextValue, out double value))
            {
                NumberEntry.Text = e.NewTextValue;
                Value = value;
            }
        }
    }
}
