/*
 * Keeps Value, a nullable answer number bound two-way, and redraws every button from it through
 * ShowValue whenever Value or any display option changes. Each choice button sets its fixed number
 * on click, and the clear button sets null. The new value then runs OnDisplayChanged, which
 * recolors the buttons and shows or hides the clear button. Tapping the chosen button again sets
 * the same number, so the answer stays.
 */
using System;
using DralaRix.Forms.Style;
using Xamarin.Forms;

namespace DralaRix.Forms.Views.Controls
{
    /// <summary>
    /// Two or three choice buttons. Value is 1 for the pass (yes) choice, 2 for fail (no) and 3 for
    /// N/A, as PassFailTypeEnumDto and YesNoTypeEnumDto number them; null is no answer.
    /// </summary>
    public class PassFail : ContentView
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(int?), typeof(PassFail), null, BindingMode.TwoWay, propertyChanged: OnDisplayChanged);
        public static readonly BindableProperty PassTextProperty = BindableProperty.Create(nameof(PassText), typeof(string), typeof(PassFail), "Pass", propertyChanged: OnDisplayChanged);
        public static readonly BindableProperty FailTextProperty = BindableProperty.Create(nameof(FailText), typeof(string), typeof(PassFail), "Fail", propertyChanged: OnDisplayChanged);
        public static readonly BindableProperty IncludeNAProperty = BindableProperty.Create(nameof(IncludeNA), typeof(bool), typeof(PassFail), false, propertyChanged: OnDisplayChanged);
        public static readonly BindableProperty CanDeleteProperty = BindableProperty.Create(nameof(CanDelete), typeof(bool), typeof(PassFail), true, propertyChanged: OnDisplayChanged);

        public int? Value
        {
            get => (int?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string PassText
        {
            get => (string)GetValue(PassTextProperty);
            set => SetValue(PassTextProperty, value);
        }

        public string FailText
        {
            get => (string)GetValue(FailTextProperty);
            set => SetValue(FailTextProperty, value);
        }

        public bool IncludeNA
        {
            get => (bool)GetValue(IncludeNAProperty);
            set => SetValue(IncludeNAProperty, value);
        }

        /// <summary>
        /// Whether a given answer can be cleared again.
        /// </summary>
        public bool CanDelete
        {
            get => (bool)GetValue(CanDeleteProperty);
            set => SetValue(CanDeleteProperty, value);
        }

        private readonly Button _passButton;
        private readonly Button _failButton;
        private readonly Button _naButton;
        private readonly Button _clearButton;

        public PassFail()
        {
            _passButton = CreateButton(1);
            _failButton = CreateButton(2);
            _naButton = CreateButton(3);
            // ShowValue rewrites only the pass and fail texts, so the N/A text set here stays.
            _naButton.Text = "N/A";
            _clearButton = new Button { Text = "✕", BackgroundColor = Color.Transparent, TextColor = Colors.BritetecGray };
            _clearButton.Clicked += (sender, e) => Value = null;
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { _passButton, _failButton, _naButton, _clearButton }
            };
            // Default values raise no change callback, so this first call sets the default Pass
            // and Fail texts and hides the N/A and clear buttons.
            ShowValue();
        }

        private Button CreateButton(int value)
        {
            var button = new Button { BorderWidth = 1, BorderColor = Colors.BritetecGravelLight };
            // Each lambda captures its own number, so the three buttons set 1, 2 and 3.
            button.Clicked += (sender, e) => Value = value;
            return button;
        }

        private static void OnDisplayChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as PassFail)?.ShowValue();
        }

        private void ShowValue()
        {
            _passButton.Text = PassText;
            _failButton.Text = FailText;
            _naButton.IsVisible = IncludeNA;
            // The clear button shows only when there is an answer to clear and clearing is
            // allowed.
            _clearButton.IsVisible = CanDelete && Value != null;
            foreach (var button in new[] { _passButton, _failButton, _naButton })
            {
                // This mapping must match the numbers given in the constructor. With Value 2, only
                // the fail button turns dark blue with white text. A Value of 3 while IncludeNA is
                // false highlights the hidden N/A button, so no visible button looks chosen. A
                // null or any other number highlights none.
                var selected = Value == (button == _passButton ? 1 : button == _failButton ? 2 : 3);
                button.BackgroundColor = selected ? Colors.BritetecBlueDark : Colors.BritetecWhite;
                button.TextColor = selected ? Colors.BritetecWhite : Colors.BritetecGray;
            }
        }
    }
}
