// Stands in for the Syncfusion.SfNumericTextBox.XForms package, which is not served here: a small
// working replacement written from this app's callers (a numeric entry with a formatted value).
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Syncfusion.SfNumericTextBox.XForms
{
    /// <summary>
    /// An entry whose typed text sets Value (a decimal, or null when emptied and AllowNull),
    /// rounded to MaximumNumberDecimalDigits and capped at Maximum. A Value set from outside is
    /// shown through FormatString: "C" as currency, "%" as the number followed by a percent sign
    /// (the callers hold 15 for 15%), any other as a .NET number format. Every change of Value
    /// raises ValueChanged.
    /// </summary>
    public class SfNumericTextBox : Entry
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(SfNumericTextBox), null, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((SfNumericTextBox)bindable).OnValueChanged(newValue));
        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfNumericTextBox), double.MaxValue);
        public static readonly BindableProperty MaximumNumberDecimalDigitsProperty = BindableProperty.Create(nameof(MaximumNumberDecimalDigits), typeof(int), typeof(SfNumericTextBox), 2,
            propertyChanged: (bindable, oldValue, newValue) => ((SfNumericTextBox)bindable).ShowValue());
        public static readonly BindableProperty FormatStringProperty = BindableProperty.Create(nameof(FormatString), typeof(string), typeof(SfNumericTextBox),
            propertyChanged: (bindable, oldValue, newValue) => ((SfNumericTextBox)bindable).ShowValue());
        public static readonly BindableProperty AllowNullProperty = BindableProperty.Create(nameof(AllowNull), typeof(bool), typeof(SfNumericTextBox), false);

        bool typing;
        bool showing;

        public SfNumericTextBox()
        {
            Keyboard = Keyboard.Numeric;
            // Value follows each keystroke in this stub, because every edit is parsed in
            // OnTextChanged, unlike Syncfusion, whose default ValueChangeMode (OnLostFocus)
            // commits typed text only when focus leaves the box.
            TextChanged += OnTextChanged;
            Unfocused += (sender, e) => ShowValue();
        }

        public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public int MaximumNumberDecimalDigits { get => (int)GetValue(MaximumNumberDecimalDigitsProperty); set => SetValue(MaximumNumberDecimalDigitsProperty, value); }
        public string FormatString { get => (string)GetValue(FormatStringProperty); set => SetValue(FormatStringProperty, value); }
        public bool AllowNull { get => (bool)GetValue(AllowNullProperty); set => SetValue(AllowNullProperty, value); }

        public event EventHandler<ValueEventArgs> ValueChanged;

        void OnValueChanged(object newValue)
        {
            if (!typing)
                ShowValue();
            ValueChanged?.Invoke(this, new ValueEventArgs(newValue));
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (showing)
                return;
            var text = (e.NewTextValue ?? string.Empty).Replace("%", string.Empty).Trim();
            object value;
            if (text.Length == 0)
                value = AllowNull ? (object)null : 0m;
            else if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var number))
                value = Math.Round(number, MaximumNumberDecimalDigits);
            else
                return;

            var capped = value is decimal typed && (double)typed > Maximum;
            typing = !capped;
            Value = capped ? (decimal)Maximum : value;
            typing = false;
        }

        void ShowValue()
        {
            showing = true;
            Text = Format(Value);
            showing = false;
        }

        string Format(object value)
        {
            if (value == null)
                return string.Empty;
            var number = Math.Round(Convert.ToDecimal(value, CultureInfo.InvariantCulture), MaximumNumberDecimalDigits);
            switch (FormatString)
            {
                case "C":
                case "c":
                    return number.ToString("C" + MaximumNumberDecimalDigits, CultureInfo.CurrentCulture);
                case "%":
                    return number.ToString("N" + MaximumNumberDecimalDigits, CultureInfo.CurrentCulture) + "%";
                default:
                    return string.IsNullOrEmpty(FormatString) ? number.ToString(CultureInfo.CurrentCulture) : number.ToString(FormatString, CultureInfo.CurrentCulture);
            }
        }
    }

    public class ValueEventArgs : EventArgs
    {
        public ValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
