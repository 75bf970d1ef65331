/*
 * Form control with a two-way bindable list of lookup items, where tapping an item removes it and
 * pushes a new list back to the binding.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DralaRix.Forms.ViewModels;

namespace Field.Mobile.Common.Views.Controls.Forms {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiSelect : ContentView {
        public static BindableProperty ValueProperty = BindableProperty.Create("Value", typeof(List<LookupItem>), typeof(MultiSelect), null, BindingMode.TwoWay);
        public List<LookupItem> Value { 
            get => (List<LookupItem>)GetValue(ValueProperty);
            set {
                if (Equals(Value, value)) return;
                SetValue(ValueProperty, value);
                OnPropertyChanged("Value");
            }
        }

        public MultiSelect() {
            InitializeComponent();
        }

        void TapGestureRecognizer_Tapped(object sender, System.EventArgs e) {
            Value.Remove((e as TappedEventArgs).Parameter as LookupItem);
            // Remove changes the existing list in place, so the setter's Equals check would see
            // the same reference. Copying it into a new list makes SetValue record a change, so
            // bindings are notified.
            Value = new List<LookupItem>(Value);
        }
    }
}
