/*
 * Builds a page with no navigation bar, hiding its back button too on tablets.
 */
using Xamarin.Forms;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Views
{
	public partial class EmptyPage : ContentPage
	{
		public EmptyPage()
		{
			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);

			// Other idioms leave the back button setting at its default.
			if (Device.Idiom == TargetIdiom.Tablet)
			{
				NavigationPage.SetHasBackButton(this, false);
			}

		}
	}
}
