/*
 * Builds this page from its compiled XAML, then hides the navigation bar and back button when
 * shown inside a NavigationPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ImpersonateUser : ContentPage
	{
		public ImpersonateUser()
		{
			InitializeComponent();
			NavigationPage.SetHasBackButton(this, false);
			NavigationPage.SetHasNavigationBar(this, false);
		}
	}
}
