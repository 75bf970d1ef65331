/*
 * Presents a selectable LookupItem with its option list as bindable properties, so pages can bind
 * a selection and its choices. The constructor ties the delete button's visibility to Value
 * through a converter. Tapping clears Value, which updates that button and, through the two-way
 * binding, the bound source.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.Converters;
using DralaRix.Forms.ViewModels;
using Field.Mobile.Common.Helpers;

namespace Field.Mobile.Common.Views.Controls.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dropdown : ContentView
    {
        public List<LookupItem> ValueOptions
        {
            get => (List<LookupItem>)GetValue(ValueOptionsProperty);
            set
            {
                // The Equals guard skips SetValue and the extra change notification when an equal
                // list is assigned again.
                if (Equals(ValueOptions, value)) return;
                SetValue(ValueOptionsProperty, value);
                OnPropertyChanged();
            }
        }

        public LookupItem Value
        {
            get => (LookupItem)GetValue(ValueProperty);
            set
            {
                if (Equals(Value, value)) return;
                SetValue(ValueProperty, value);
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// TwoWay by default so a selection changed inside the control flows back to the bound
        /// source; null default means nothing selected.
        /// </summary>
        public static BindableProperty ValueProperty =
            BindableProperty.Create(
                "Value",
                typeof(LookupItem),
                typeof(Dropdown),
                null,
                BindingMode.TwoWay);

        /// <summary>
        /// OneWay, so the options only flow from the source into the control.
        /// </summary>
        public static BindableProperty ValueOptionsProperty =
            BindableProperty.Create(
                "ValueOptions",
                typeof(List<LookupItem>),
                typeof(Dropdown),
                null,
                BindingMode.OneWay);

        public Dropdown()
        {
            InitializeComponent();
            // The binding source is this control, so the button re-evaluates whenever Value
            // changes, including when the tap handler sets it to null.
            DeleteButton.SetBinding(IsVisibleProperty, new Binding("Value", BindingMode.Default, new NullToBooleanConverter(), null, null, this));
        }

        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            Value = null;
        }
    }
}
