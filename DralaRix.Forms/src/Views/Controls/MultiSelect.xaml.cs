/*
 * A Xamarin.Forms view exposing a two-way bindable list of LookupItem values; tapping an item
 * removes it and assigns a fresh copy of the list so bindings see the change.
 */
using System;
using System.Collections.Generic;
using DralaRix.Forms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiSelect : ContentView
    {
        public static BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(List<LookupItem>), typeof(MultiSelect), default(List<LookupItem>), BindingMode.TwoWay);

        public List<LookupItem> Value
        {
            get => (List<LookupItem>)GetValue(ValueProperty);
            set
            {
                // List does not override Equals, so this compares references and skips only when
                // the same instance is assigned.
                if (Equals(Value, value))
                    return;
                SetValue(ValueProperty, value);
                OnPropertyChanged(nameof(Value));
            }
        }


        public MultiSelect()
        {
            InitializeComponent();

        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            this.Value.Remove((((e as TappedEventArgs).Parameter as LookupItem)));
            // Remove mutated the existing instance, so a new list is needed to get past the
            // reference check and raise the change.
            this.Value = new List<LookupItem>(this.Value);
        }
    }
}
