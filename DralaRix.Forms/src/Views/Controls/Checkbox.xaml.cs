/*
 * A tappable two-state control whose bindable bool defaults to false and binds two-way by default.
 * Tapping flips it, and two image bindings follow it.
 */
using System;
using DralaRix.Forms.Converters;
using DralaRix.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Checkbox : ContentView
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(
                nameof(Value),
                typeof(bool),
                typeof(Checkbox),
                false,
                BindingMode.TwoWay);

        public bool Value
        {
            get => (bool)GetValue(ValueProperty);
            set
            {
                // Returning early on an unchanged value skips both SetValue and the extra change
                // notification.
                if (Value == value)
                {
                    return;
                }

                SetValue(ValueProperty, value);
                OnPropertyChanged(nameof(Value));
            }
        }

        public Checkbox()
        {
            this.InitializeComponent();

            // The source is this, so both images read the control's own Value rather than the
            // inherited BindingContext.
            this.UnCheckedImage.SetBinding(
                VisualElement.IsVisibleProperty,
                new Binding(nameof(Value), converter: new BooleanNegatedConverter(), source: this));

            this.CheckedImage.SetBinding(
                VisualElement.IsVisibleProperty,
                new Binding(nameof(Value), source: this));
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Going through the setter lets a two-way binding push the toggled value back to its
            // source.
            Value = !Value;
        }
    }
}
