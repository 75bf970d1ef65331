using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Field.Mobile.Common.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Helpers;
using System.Collections.Generic;

namespace Field.Mobile.RfiModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RfiListView : ContentView
    {
        public RfiListView()
        {
            // Must run first, because the named lists only exist after it.
            InitializeComponent();
            // Both lists share the same bindings, so only one is kept: UWP gets the RefreshView
            // wrapper, other platforms the list's own pull-to-refresh.
            if (DeviceInfo.Platform == DevicePlatform.UWP)
            {
                RfiListParentStackLayout.Children.Remove(RfiListIOSAndroid);
            }
            else
            {
                RfiListParentStackLayout.Children.Remove(RefreshViewUWP);
            }
        }

        /// <summary>
        /// Event that runs when this control appears.
        /// Deselects item if user selected from this list on a phone.
        /// This is needed because UWP lists do not lose this state when user selects from this list.
        /// </summary>
        public void OnAppearing()
        {
            if(Device.Idiom == TargetIdiom.Phone)
            {
                // ItemSelected fires only on a change, so clearing this lets tapping the same RFI
                // reopen its details.
                RfiListIOSAndroid.SelectedItem = null;
            }
        }
    }
}
