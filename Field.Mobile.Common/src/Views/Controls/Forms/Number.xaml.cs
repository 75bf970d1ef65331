/*
 * A numeric form control that keeps a nullable double Value in step with a text entry and shows
 * DisplayText in a label. Setting Value rewrites the entry text, and editing the entry strips
 * non-digit characters and parses the rest back into Value, so each side updates the other.
 */
using System;
using System.Linq;
using Field.Mobile.Common.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Number : ContentView
    {
        #region Bindable Properties

        /// <summary>
        /// Two-way by default, so edits typed into the entry flow back to the bound source.
        /// </summary>
        public static BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double?), typeof(Number), null, BindingMode.TwoWay, null, ValuePropertyChanged);
        public static BindableProperty DisplayTextProperty = BindableProperty.Create(nameof(DisplayText), typeof(string), typeof(Number));

        #endregion

        #region Properties

        public double? Value
        {
            get => (double?)GetValue(ValueProperty);
            set
            {
                // Returns early on an equal value so no extra change notification is raised.
                if (Nullable.Equals(Value, value))
                    return;

                SetValue(ValueProperty, value);
                OnPropertyChanged(nameof(Value));
            }
        }

        public string DisplayText
        {
            get => (string)GetValue(DisplayTextProperty);
            set
            {
                if (string.Equals(DisplayText, value, StringComparison.Ordinal))
                    return;

                SetValue(DisplayTextProperty, value);
                OnPropertyChanged(nameof(DisplayText));
            }
        }

        #endregion

        public Number()
        {
            InitializeComponent();

            // Must do this because xaml preview incorrectly compiles with StringFormat with Double for some reason... This is the workaround
            NumberLabel.SetBinding(Label.TextProperty, new Binding(nameof(DisplayText), source: this));
        }

        private static void ValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is Number control)
                control.NumberEntry.Text = (newValue as double?)?.ToString();
        }

        public void OnNumberChanged(object sender, TextChangedEventArgs e)
        {
            string entryText = NumberEntry.Text;
            // An entry of "0" or nothing is shown blank but stored as Value 0. Otherwise
            // non-digits are stripped, so typing "1.5" becomes "15", but text equal to Value's own
            // string is kept, decimal point included.
            if (entryText == "0" || entryText == string.Empty)
            {
                NumberEntry.Text = string.Empty;
                Value = 0;
            }

            else if (e.NewTextValue != null && e.NewTextValue != Value?.ToString() && e.NewTextValue.Any(x => !char.IsDigit(x))) // So that it will only allow numbers
                NumberEntry.Text = new string(e.NewTextValue.Where(x => char.IsDigit(x)).ToArray());

            // Parses only when the text differs from Value's string, so text that came from Value
            // does not set it again.
            if (!NumberEntry.Text.IsNullOrEmpty() && NumberEntry.Text != Value?.ToString())
                Value = Convert.ToDouble(NumberEntry.Text);
        }
    }
}
