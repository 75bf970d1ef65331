/*
 * Code-behind for a XAML-compiled Xamarin.Forms page that builds its markup and hides the
 * navigation bar.
 */
using System.Diagnostics.CodeAnalysis;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.FormModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateForm : ContentPage
    {
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Not when using Xamarin View Inheritance")]
        public CreateForm()
        {
            InitializeComponent();
            // This only takes effect when the page is shown inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
