/*
 * A label with a bindable flag for underlining its text.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public class UnderlineLabel : Label
    {
        public static readonly BindableProperty IsUnderlinedProperty =
            BindableProperty.Create(nameof(IsUnderlined), typeof(bool), typeof(UnderlineLabel), default(bool), BindingMode.OneWay);

        public bool IsUnderlined
        {
            get { return (bool)GetValue(IsUnderlinedProperty); }
            set
            {
                // Bindings call SetValue directly, bypassing this check and the extra notification
                // below.
                if (IsUnderlined == value) return;
                SetValue(IsUnderlinedProperty, value);
                OnPropertyChanged(nameof(IsUnderlined));
            }
        }
    }
}
