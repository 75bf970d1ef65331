/*
 * A selectable filter chip built on a StackLayout, exposing bindable Color, Text, Selected and
 * SelectCommand properties. When Selected becomes true, the Header background turns Color.Accent
 * and HeaderText turns white. When it becomes false, the background is transparent and the text
 * takes this control's Color. The CLR setter and the change callback both apply this styling, so
 * it holds whether Selected is set in code or through a binding.
 */
using System.Windows.Input;
using Prism.Commands;
using SignaturePad.Forms;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public partial class CustomFilterItem :StackLayout
    {
        /// <summary>
        /// Defaults to Transparent, so header text drawn in this color while unselected cannot be
        /// seen until a Color is given.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color),
            typeof(Color),
            typeof(CustomFilterItem),
            Color.Transparent);

        public static readonly BindableProperty TextProperty= BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(CustomFilterItem));

        public static readonly BindableProperty SelectedProperty = BindableProperty.Create(
            nameof(Selected),
            typeof(bool),
            typeof(CustomFilterItem),
            propertyChanged: OnSelectedChanged);

        /// <summary>
        /// Bindings and SetValue bypass the Selected setter, so this callback repeats its styling.
        /// It runs only when the value actually changes.
        /// </summary>
        private static void OnSelectedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var item = (CustomFilterItem)bindable;
            var selected = (bool)newValue;
            item.Header.BackgroundColor = selected ? Color.Accent : Color.Transparent;
            // The text color reads the item's Color at the moment of the change; later Color
            // changes do not restyle the text here.
            item.HeaderText.TextColor = selected ? Color.White : item.Color;
        }

        public static readonly BindableProperty SelectCommandProperty = BindableProperty.Create(
            nameof(SelectCommand),
            typeof(ICommand),
            typeof(CustomFilterItem));

        public Color Color { get { return (Color)GetValue(ColorProperty); } set { SetValue(ColorProperty, value); } } 

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool Selected
        {
            get => (bool) GetValue(SelectedProperty);
            set
            {
                // Color.Accent and Color.White are the static Xamarin.Forms colors; the bare Color
                // on the next line is this control's Color property.
                Header.BackgroundColor = value? Color.Accent : Color.Transparent;
                HeaderText.TextColor = value? Color.White: Color;
                // Styling happens before SetValue. If the value changed, OnSelectedChanged then
                // reapplies the same colors.
                SetValue(SelectedProperty, value);
            }
        }

        public ICommand SelectCommand {get=>(ICommand) GetValue(SelectCommandProperty);set=>SetValue(SelectCommandProperty, value);}



    }
}
