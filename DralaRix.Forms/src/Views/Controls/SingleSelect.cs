/*
 * Rebuilds its radio buttons from ValueOptions and keeps their checked state in step with Value.
 * Checking a button sets Value to that option. The change then runs OnValueChanged, which checks
 * every button whose text equals the new Value's Description and unchecks the rest.
 */
using System.Collections.Generic;
using DralaRix.Forms.ViewModels;
using Xamarin.Forms;

namespace DralaRix.Forms.Views.Controls
{
    /// <summary>
    /// One radio button per option; checking one makes it the Value.
    /// </summary>
    public class SingleSelect : ContentView
    {
        public static BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(LookupItem), typeof(SingleSelect), null, BindingMode.TwoWay, propertyChanged: OnValueChanged);
        /// <summary>
        /// Only a new list instance triggers a rebuild; items added to the same list do not.
        /// </summary>
        public static BindableProperty ValueOptionsProperty = BindableProperty.Create(nameof(ValueOptions), typeof(List<LookupItem>), typeof(SingleSelect), null, propertyChanged: OnOptionsChanged);

        public LookupItem Value
        {
            get => (LookupItem)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public List<LookupItem> ValueOptions
        {
            get => (List<LookupItem>)GetValue(ValueOptionsProperty);
            set => SetValue(ValueOptionsProperty, value);
        }

        private readonly StackLayout _options = new StackLayout();

        public SingleSelect()
        {
            Content = _options;
        }

        private static void OnOptionsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SingleSelect)?.ShowOptions();
        }

        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is SingleSelect select))
                return;
            // Every child is a RadioButton, as ShowOptions adds nothing else. Options sharing a
            // description are checked together, and a null Value unchecks all options that have a
            // non-null description.
            foreach (var radioButton in select._options.Children)
                ((RadioButton)radioButton).IsChecked = Equals(((RadioButton)radioButton).Content, select.Value?.Description);
        }

        private void ShowOptions()
        {
            _options.Children.Clear();
            // A null ValueOptions leaves the list empty.
            foreach (var option in ValueOptions ?? new List<LookupItem>())
            {
                // An option equal by description to the answer counts as chosen, as answers read
                // back from storage are new instances.
                var radioButton = new RadioButton { Content = option.Description, IsChecked = Value?.Description == option.Description };
                radioButton.CheckedChanged += (sender, e) =>
                {
                    // Unchecking raises CheckedChanged too and is ignored, so Value changes only
                    // when a button becomes checked.
                    if (e.Value)
                        Value = option;
                };
                _options.Children.Add(radioButton);
            }
        }
    }
}
