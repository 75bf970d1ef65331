/*
 * Code-behind for a XAML page compiled at build time, which builds its markup and then hides the
 * navigation bar.
 */
using Field.Mobile.Common;
using Field.Mobile.Common.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Strings;

namespace Field.Mobile.SubmittalModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittalRevisionList : ContentPage
    {
        public SubmittalRevisionList()
        {
            InitializeComponent();
            // Only takes effect when this page is shown inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
