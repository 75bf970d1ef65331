/*
 * Hosts the issue split layout without a navigation bar, hands the navigation bar's slide menu to
 * this page once a binding context arrives, keeps that menu as tall as the page, and sends the
 * hardware back button to the view model's back command.
 */
using System;

using Field.Mobile.Common.Exceptions;
using Field.Mobile.IssueModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;
using Field.Mobile.Common.Views.Controls;

namespace Field.Mobile.IssueModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class IssueSplitView : KeyboardResizeTelemetryMenuContainerPage
	{
		public IssueSplitView()
		{
			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);
			NavigationPage.SetHasBackButton(this, false);
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			// On Android the page is re-enabled on every appearance; other platforms keep their
			// current value.
			IsEnabled = IsEnabled || Device.RuntimePlatform.Equals(Device.Android);
			await CrossMedia.Current.Initialize();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			IsEnabled = IsEnabled && !Device.RuntimePlatform.Equals(Device.Android);
			// The menu is hidden on leaving on every platform except UWP.
			if(Device.RuntimePlatform != Device.UWP)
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
			// Re-laying out with unchanged X, Y and width applies the new height at once.
			SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
		}

        protected override bool OnBackButtonPressed()
        {
            var vm = BindingContext as IssueSplitViewViewModel;
            vm?.BackCommand.Execute(null);

            // Returning true consumes the press, so no default pop happens even when the binding
            // context is not an IssueSplitViewViewModel.
            return true;
        }
	}
}
