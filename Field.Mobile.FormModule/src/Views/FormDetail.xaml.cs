/*
 * Code-behind for a detail page that hides the navigation bar, and also the back button on
 * desktop. It initializes the media plugin each time the page appears. On phones and desktop, the
 * hardware back button is sent to the view model's back command; tablets keep the default back
 * behaviour.
 */
using Field.Mobile.FormModule.ViewModels;
using Plugin.Media;
using Prism.Commands;
using Prism.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.FormModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormDetail : ContentPage
    {
        /// <summary>
        /// This is null when the binding context is not a FormDetailViewModel. The back-button path
        /// below depends on it being set.
        /// </summary>
        private FormDetailViewModel ViewModel { get => BindingContext as FormDetailViewModel; }

        public FormDetail()
        {
            InitializeComponent();

            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            if (Device.Idiom == TargetIdiom.Desktop)
            {
                Xamarin.Forms.NavigationPage.SetHasBackButton(this, false);
            }
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, not once, because it sits in OnAppearing.
            await CrossMedia.Current.Initialize();
        }

        protected override bool OnBackButtonPressed()
        {
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                return base.OnBackButtonPressed();
            }

            // On non-tablet devices, navigation is left to the view model's command.
            ViewModel.BackCommand.Execute(null);
            // Returning true marks the press as handled, so Xamarin.Forms does not also pop the
            // page.
            return true;
        }
    }
}
