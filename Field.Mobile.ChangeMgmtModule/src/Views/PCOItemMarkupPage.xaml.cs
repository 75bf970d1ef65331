/*
 * Code-behind for a XAML-compiled page whose constructor loads its markup, then hides the
 * navigation bar.
 */
using System.Diagnostics.CodeAnalysis;

using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOItemMarkupPage : ContentPage
    {
        public PCOItemMarkupPage()
        {
            InitializeComponent();
            // Any NavigationPage hosting this page shows no top bar for it.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
