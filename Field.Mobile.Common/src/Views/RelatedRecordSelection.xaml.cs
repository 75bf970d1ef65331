/*
 * Content page whose compiled XAML view hides the navigation bar and back button, and
 * un-highlights list rows after each tap.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RelatedRecordSelection : ContentPage
	{
		public RelatedRecordSelection()
		{
			InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

		void RelatableListView_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Clearing the selection means no tapped row stays highlighted.
			RelatableListView.SelectedItem = null;
		}
	}
}
