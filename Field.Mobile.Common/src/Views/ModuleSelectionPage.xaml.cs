using AutoMapper;
using Field.Mobile.Common.Views.Controls;
using Prism.Commands;
using Prism.Navigation;
using Prism.Unity;
using Field.Mobile.Common.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModuleSelectionPage : ContentPage
    {
        /// <summary>
        /// BindingContext is not set here; Prism's ViewModelLocator attaches the view model through
        /// AutowireViewModel in the XAML.
        /// </summary>
        public ModuleSelectionPage()
        {
            InitializeComponent();
            // Hide the navigation bar on the native navigation controller because we use a custom nav bar here
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
