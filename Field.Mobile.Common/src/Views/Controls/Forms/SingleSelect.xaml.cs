/*
 * Presents a list of lookup items as a radio-button group and keeps a two-way bound Value. When a
 * new option list is assigned, the group is rebuilt with one button per item, and the button whose
 * description matches the current Value is pre-checked. When the user checks a button, Value is
 * set to the first option with the same description text. Items are told apart only by
 * Description, so options that share a description behave as one.
 */
using System.Collections.Generic;
using System.Linq;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleSelect
    {
        /// <summary>
        /// Two-way, so a choice made in CheckedChanged flows back to the bound source.
        /// </summary>
        public static Xamarin.Forms.BindableProperty ValueProperty = Xamarin.Forms.BindableProperty.Create(
            nameof(Value), typeof(DralaRix.Forms.ViewModels.LookupItem), typeof(SingleSelect), default(DralaRix.Forms.ViewModels.LookupItem),
            Xamarin.Forms.BindingMode.TwoWay);

        /// <summary>
        /// Only this property has a change callback, so changing Value alone never re-checks a
        /// button.
        /// </summary>
        public static Xamarin.Forms.BindableProperty ValueOptionsProperty = Xamarin.Forms.BindableProperty.Create(
            nameof(ValueOptions), typeof(List<DralaRix.Forms.ViewModels.LookupItem>), typeof(SingleSelect), default(List<DralaRix.Forms.ViewModels.LookupItem>),
            propertyChanged: ValueOptionPropertyChanged);

        public List<DralaRix.Forms.ViewModels.LookupItem> ValueOptions
        {
            get => (List<DralaRix.Forms.ViewModels.LookupItem>) GetValue(ValueOptionsProperty);
            set
            {
                if(Equals(ValueOptions, value))
                    return;

                SetValue(ValueOptionsProperty, value);
                OnPropertyChanged();
            }
        }

        public DralaRix.Forms.ViewModels.LookupItem Value
        {
            get => (DralaRix.Forms.ViewModels.LookupItem)GetValue(ValueProperty);
            set
            {
                if (Equals(Value, value))
                    return;

                SetValue(ValueProperty, value);
                OnPropertyChanged();
            }
        }

        public SingleSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on each new list and rebuilds all buttons; a null list returns early and leaves the
        /// old buttons in place. Example: options A and B with Value B give two buttons, with B
        /// checked.
        /// </summary>
        private static void ValueOptionPropertyChanged(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is SingleSelect select) || !(newValue is List<DralaRix.Forms.ViewModels.LookupItem> options))
                return;

            select.radioButtonGroup.Children.Clear();
            foreach (var option in select.ValueOptions)
            {
                // A null option still gets a button, with null text.
                var radioButton = new SfRadioButton { Text = option?.Description };
                if (select.Value != null && select.Value.Description == radioButton.Text)
                {
                    radioButton.IsChecked = true;
                }

                select.radioButtonGroup.Children.Add(radioButton);
            }
        }

        void CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Skips buttons with null text; if no option matches the text, Value becomes null.
            if (e.CurrentItem?.Text != null && ValueOptions != null)
                Value = ValueOptions.FirstOrDefault(x => x?.Description == e.CurrentItem.Text);
        }
    }
}
