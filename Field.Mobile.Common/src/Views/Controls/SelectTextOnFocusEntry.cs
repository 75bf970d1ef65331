/*
 * Defines an Entry subclass that carries a bindable boolean flag, SelectTextOnFocus, which
 * defaults to false. The class stores the flag and raises change notifications, and adds no other
 * behaviour of its own.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public class SelectTextOnFocusEntry : Entry
    {
        public SelectTextOnFocusEntry()
        {
        }

        public bool SelectTextOnFocus
        {
            get
            {
                return (bool)GetValue(SelectTextOnFocusProperty);
            }

            set
            {
                // Setting the value it already holds returns early, so no SetValue call and no
                // extra notification happen.
                if (SelectTextOnFocus == value)
                {
                    return;
                }

                SetValue(SelectTextOnFocusProperty, value);

                OnPropertyChanged(nameof(SelectTextOnFocus));
            }
        }

        /// <summary>
        /// Registered with no change callback, so changing the flag triggers nothing but the
        /// notifications.
        /// </summary>
        public static BindableProperty SelectTextOnFocusProperty = BindableProperty.Create(
          propertyName: nameof(SelectTextOnFocus),
          returnType: typeof(bool),
          declaringType: typeof(SelectTextOnFocusEntry),
          defaultValue: false,
          propertyChanged: null);
    }
}
