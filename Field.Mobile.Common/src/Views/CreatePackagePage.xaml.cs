/*
 * Code-behind for a compiled XAML page that loads its layout and hides the navigation header when
 * shown inside a NavigationPage.
 */
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
#pragma warning disable XF0002 // Remove the "x:Class" attribute and related xmlns from XAML so that the class is defined by code-behind instead. This is for faster startup time on iOS and Android.
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CreatePackagePage : ContentPage
#pragma warning restore XF0002 // Remove the "x:Class" attribute and related xmlns from XAML so that the class is defined by code-behind instead. This is for faster startup time on iOS and Android.
	{
		public CreatePackagePage()
		{
			// Builds the controls declared in the page's XAML, so it has to run before any code
			// uses named elements.
			InitializeComponent();

			// These attached properties only take effect when a NavigationPage hosts this page;
			// together they remove the back button and the whole navigation bar.
			NavigationPage.SetHasBackButton(this, false);
			NavigationPage.SetHasNavigationBar(this, false);
		}
	}
}
