/*
 * Wraps an entry bound to its own Value and shows a red message under it whenever the text fails
 * ValidationHelper's check against Regex.
 */
using DralaRix.Forms.Helpers;
using DralaRix.Forms.Style;
using Xamarin.Forms;

namespace DralaRix.Forms.Views.Controls
{
    /// <summary>
    /// One line of text; like MultilineText it flags a value that does not match Regex.
    /// </summary>
    public class SingleLineText : ContentView
    {
        public static BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(SingleLineText), null, BindingMode.TwoWay);
        public static BindableProperty RegexProperty = BindableProperty.Create(nameof(Regex), typeof(string), typeof(SingleLineText), null, BindingMode.OneWay);

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string Regex
        {
            get => (string)GetValue(RegexProperty);
            set => SetValue(RegexProperty, value);
        }

        private readonly Label _errorLabel;

        public SingleLineText()
        {
            var entry = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Colors.BritetecWhite };
            // The binding uses this control as its source, so the entry text does not depend on
            // the control's BindingContext.
            entry.SetBinding(Entry.TextProperty, new Binding(nameof(Value), source: this));
            // The check runs only on text changes, so a new Regex alone leaves the message as it
            // was. _errorLabel is read when the handler runs, after the next line has assigned it.
            entry.TextChanged += (sender, e) => _errorLabel.IsVisible = !ValidationHelper.ValidateRegex(Regex, Value);
            _errorLabel = new Label { Text = "Input does not match the expected format.", IsVisible = false, TextColor = Colors.BritetecRed500 };
            Content = new StackLayout { Children = { entry, _errorLabel } };
        }
    }
}
