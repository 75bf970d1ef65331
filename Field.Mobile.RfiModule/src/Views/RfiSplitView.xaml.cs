/*
 * Full-screen page that takes the navigation bar's slide menu once a binding context arrives,
 * keeps it at page height, and sends hardware back presses to the view model.
 */
using Field.Mobile.RfiModule.ViewModels;
using Plugin.Media;
using System;
using Xamarin.Forms;

namespace Field.Mobile.RfiModule.Views
{
	/// <summary>
	/// Split view.
	/// </summary>
	public partial class RfiSplitView
	{
		public RfiSplitView()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			NavigationPage.SetHasBackButton(this, false);
		}

		protected async override void OnAppearing()
		{
			base.OnAppearing();
			// On Android this enables the page each time it appears; other platforms keep their
			// current value.
			IsEnabled |= Device.RuntimePlatform.Equals("Android");
			await CrossMedia.Current.Initialize();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// On Android the page is disabled while hidden; other platforms are left unchanged.
			IsEnabled &= !Device.RuntimePlatform.Equals("Android");
			if (Device.RuntimePlatform != "UWP")
			{
				HideMenu();
			}
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			if (BindingContext != null)
			{
				SlideMenu = NavigationBar.SlideMenu;
				NavigationBar.MenuContainer = this;
			}
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);

			SlideMenu.HeightRequest = height;
			// Keeps the menu's position and width but stretches it to the allocated height.
			SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
		}

		protected override bool OnBackButtonPressed()
		{
			var vm = BindingContext as RfiSplitViewViewModel;
			vm?.BackCommand.Execute(null);
			// Returning true suppresses default back navigation, even when no view model handled
			// it.
			return true;
		}
	}
}
