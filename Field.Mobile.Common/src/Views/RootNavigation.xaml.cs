/*
 * Root navigation container, compiled from XAML, whose constructor hides the navigation bar and
 * makes bar text white.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RootNavigation : NavigationPage
	{
		public RootNavigation() : base()
		{
			InitializeComponent();
			
			NavigationPage.SetHasNavigationBar(this, false);
			// Set after InitializeComponent, so this overrides any bar text color set in the XAML.
			BarTextColor = Color.White;
		}
	}
}
