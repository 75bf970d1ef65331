/*
 * Builds a page from its compiled XAML and hides the navigation bar when it is shown inside a
 * NavigationPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class InviteProjectContactPage : ContentPage
	{
		public InviteProjectContactPage()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
		}
	}
}
