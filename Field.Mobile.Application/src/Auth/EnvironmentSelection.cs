/*
 * Code-behind for a page listing data centers: every tap on the Syncfusion list view goes to the
 * bound view model's command, and a tap on an already-selected ordinary item is then marked
 * handled.
 */
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Application.Auth
{
    public partial class EnvironmentSelection : ContentPage
    {
        public EnvironmentSelection()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent, which creates DataCenterListView.
            DataCenterListView.ItemTapped += DataCenterListViewOnItemTapped;
        }

        private void DataCenterListViewOnItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs itemTappedEventArgs)
        {
            var viewModel = (BindingContext as EnvironmentSelectionViewModel);

            viewModel.DataCenterTappedCommand.Execute(itemTappedEventArgs);

            //Prevent Item from being selected if it is more Then the Group Header
            if (itemTappedEventArgs.ItemType == ItemType.Item && DataCenterListView.SelectedItem == itemTappedEventArgs.ItemData)
            {
                itemTappedEventArgs.Handled = true;
            }
        }
    }
}
