/*
 * Code-behind for a selection page with its navigation bar hidden; each list-item tap is sent to
 * the page's view model through UpdateSelection, which takes the tapped row.
 */
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.ChangeMgmtModule.ViewModels;
using Field.Mobile.ChangeMgmtModule.Models;
using Syncfusion.ListView.XForms;
using ItemTappedEventArgs = Syncfusion.ListView.XForms.ItemTappedEventArgs;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PCOCellDisplaySelectionPage : ContentPage
	{
		public PCOCellDisplaySelectionPage()
		{
			InitializeComponent();
            // Hides the bar only when the page is hosted in a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private void SfListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var vm = (BindingContext as PCOCellDisplaySelectionViewModel);
            // Item data of any other type becomes null, and that null is passed on.
            var selectedItem = e?.ItemData as PCODisplaySelectionCell;
            vm.UpdateSelection(selectedItem);
        }
    }
}
