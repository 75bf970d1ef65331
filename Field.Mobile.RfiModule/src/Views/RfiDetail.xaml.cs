/*
 * Code-behind for a detail page that hides its navigation bar, initializes the media plugin
 * whenever it appears, and on non-tablet devices routes the hardware back button to the view
 * model's BackCommand.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.RfiModule.ViewModels;
using Field.Mobile.RfiModule.Views.Controls;
using Plugin.Media;
using Xamarin.Forms;

namespace Field.Mobile.RfiModule.Views
{
	public partial class RfiDetail : KeyboardResizeContentPage
	{
        /// <summary>
        /// This is null if the binding context is another type, and then the back-button handler
        /// would throw.
        /// </summary>
        private RfiDetailViewModel ViewModel => BindingContext as RfiDetailViewModel;

		public RfiDetail ()
		{
			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);

			if (Device.Idiom == TargetIdiom.Desktop)
			{
				NavigationPage.SetHasBackButton(this, false);
			}
		}

		protected override async void OnAppearing ()
		{
			base.OnAppearing();
			await CrossMedia.Current.Initialize();
		}

		#region Android Back Button Support

		protected override bool OnBackButtonPressed ()
		{
			// On tablets, allow the base behavior.
			if (Device.Idiom == TargetIdiom.Tablet)
			{
				return base.OnBackButtonPressed ();
			}

			// Back out of the navigation.
			ViewModel.BackCommand.Execute (null);

			// Returning true marks the press as handled, so the default page pop does not also
			// run.
			return true;
		}

		#endregion
	}
}
