/*
 * Code-behind for a page that builds its compiled XAML layout, then hides the navigation bar and
 * back button a hosting NavigationPage would show.
 */
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Page = Xamarin.Forms.Page;
using Field.Mobile.Common.Views.Controls;

namespace Field.Mobile.Common.Views {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RelatedRecordTypeSelection : ContentPage {
		public RelatedRecordTypeSelection () 
		{
			InitializeComponent ();
            
            // These attached properties are read only when a NavigationPage hosts this page.
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            Xamarin.Forms.NavigationPage.SetHasBackButton(this, false);
         }
	}
}
