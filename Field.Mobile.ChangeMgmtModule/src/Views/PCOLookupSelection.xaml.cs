/*
 * Xamarin.Forms page without a navigation bar that forwards each search-text change to its bound
 * PCOLookupViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.ChangeMgmtModule.ViewModels;

namespace Field.Mobile.ChangeMgmtModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOLookupSelection : ContentPage
    {
        /// <summary>
        /// The cast yields null when BindingContext is unset or of another type, so
        /// SearchTextChanged checks for null first.
        /// </summary>
        public PCOLookupViewModel ViewModel { get => BindingContext as PCOLookupViewModel; }
        public PCOLookupSelection()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        void SearchTextChanged(object sender, TextChangedEventArgs e)
        {
            if (ViewModel != null)
            {
                // Passes the text as it stands after the edit.
                ViewModel.UpdateSearch(e.NewTextValue);
            }
        }
    }
}
