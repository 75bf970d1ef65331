/*
 * Code-behind for a compiled XAML page; its constructor loads the markup-defined layout, then
 * hides the navigation bar a hosting NavigationPage would show.
 */
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOItemAddOnPage
    {
        public PCOItemAddOnPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
