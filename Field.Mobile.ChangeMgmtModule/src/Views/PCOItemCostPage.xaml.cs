/*
 * Loads the page's compiled XAML layout and hides its navigation bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PCOItemCostPage : ContentPage
	{
		public PCOItemCostPage()
		{
			InitializeComponent();
			// This only changes the display when the page is hosted inside a NavigationPage.
			NavigationPage.SetHasNavigationBar(this, false);
		}
	}
}
