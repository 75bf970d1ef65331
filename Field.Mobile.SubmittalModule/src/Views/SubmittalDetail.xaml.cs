/*
 * Submittal detail page code-behind that hides the navigation bar, and on desktop the back button,
 * initializes the media plugin whenever the page appears, and on non-tablet devices sends hardware
 * back presses to the view model's back command.
 */
using System;
using Xamarin.Forms;
using Plugin.Media;
using Xamarin.Essentials;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.SubmittalModule.ViewModels;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.SubmittalModule.Services.Interfaces;

namespace Field.Mobile.SubmittalModule.Views
{
    public partial class SubmittalDetail : KeyboardResizeContentPage
    {
        /// <summary>
        /// Null when the binding context is another type.
        /// </summary>
        private SubmittalDetailViewModel ViewModel => BindingContext as SubmittalDetailViewModel;

        public SubmittalDetail() : base()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            if (Device.Idiom == TargetIdiom.Desktop)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await CrossMedia.Current.Initialize();
        }

        protected override bool OnBackButtonPressed()
        {
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                return base.OnBackButtonPressed();
            }

            ViewModel?.BackCommand.Execute(null);
            // True marks the press handled, so the default pop is skipped; with no view model
            // bound, back does nothing.
            return true;
        }
    }
}
