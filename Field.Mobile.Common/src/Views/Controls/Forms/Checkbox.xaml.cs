/*
 * A tappable checkbox view with a two-way bindable bool Value. Tapping flips Value, and two images
 * bound to it show the one that matches the current state.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.Converters;
namespace Field.Mobile.Common.Views.Controls.Forms {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Checkbox : ContentView {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value), typeof(bool), typeof(Checkbox), false, BindingMode.TwoWay
        );
        public bool Value {
            get => (bool)GetValue(ValueProperty);
            set {
                // Returning early on an unchanged value keeps the explicit OnPropertyChanged call
                // below from firing when nothing changed.
                if (Value == value)
                    return;
                SetValue(ValueProperty, value);
                OnPropertyChanged(nameof(Value));
            }
        }
        public Checkbox() {
            InitializeComponent();
            UnCheckedImage.SetBinding(IsVisibleProperty, new Binding(nameof(Value), converter: new BooleanNegatedConverter(), source: this));
            CheckedImage.SetBinding(IsVisibleProperty, new Binding(nameof(Value), source: this));
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e) {
            // Each tap toggles Value, which updates both image bindings.
            Value = !Value;
        }
    }
}
