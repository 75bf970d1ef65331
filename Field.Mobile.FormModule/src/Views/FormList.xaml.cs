using System;
using Field.DTOs;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Mobile.FormModule.ViewModels;
using Field.Strings;
using SlideOverKit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.FormModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormList : TelemetryMenuContainerPage
    {
        public FormList()
        {
            InitializeComponent();
			
            // Back handling goes through OnBackButtonPressed, not the system bar.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }

		protected override void OnAppearing()
		{
            base.OnAppearing();

            // Only on Android does this re-enable the page; elsewhere IsEnabled keeps its value.
            IsEnabled |= Device.RuntimePlatform.Equals("Android");
            Forms.OnAppearing();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext != null)
            {
                // The menu comes from the page's own NavigationBar, which gets this page as its
                // container.
                SlideMenu = NavigationBar.SlideMenu;
                NavigationBar.MenuContainer = this;
            }
        }

		protected override void OnDisappearing()
		{
            base.OnDisappearing();

            // On Android the page stays disabled while hidden, matching OnAppearing.
            IsEnabled &= !Device.RuntimePlatform.Equals("Android");
            
            if (Device.RuntimePlatform != Device.UWP)
            {
                // Except on UWP, an open menu is closed when the page leaves.
                HideMenu();
            }
        }
       
		protected override void OnSizeAllocated(double width, double height)
		{
            base.OnSizeAllocated(width, height);
            // After each resize the slide menu is as tall as the page, keeping its position and
            // width.
            SlideMenu.HeightRequest = height;
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }     

		protected override bool OnBackButtonPressed()
		{
            var vm = BindingContext as FormListViewModel;
            vm?.BackCommand.Execute(null);
            // Returning true stops the default pop; BackCommand decides navigation, and with
            // another binding context the press is just consumed.
            return true;
        }
    }
}
