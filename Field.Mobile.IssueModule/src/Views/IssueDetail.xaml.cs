using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.IssueModule.ViewModels;
using Field.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.IssueModule.Services.Interfaces;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;

namespace Field.Mobile.IssueModule.Views
{
    public partial class IssueDetail : KeyboardResizeContentPage
    {
        /// <summary>
        /// Null when the binding context is of any other type.
        /// </summary>
        IssueDetailViewModel ViewModel => BindingContext as IssueDetailViewModel;

        public IssueDetail()
        {
            InitializeComponent();
            
            NavigationPage.SetHasNavigationBar(this, false);
            
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // Hiding BackButton on Tablet to due swipe gesture problem. 
                // Swipe for back action causes issues with note takings and displaying errors with Bindings in the page.
                NavigationPage.SetHasBackButton(this, false);
            }
        }

        /// <summary>
        /// The handler is async void, so base.OnAppearing returns before the media plugin has
        /// finished initializing.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            //Required to allow photos to be taken.
            await CrossMedia.Current.Initialize();
        }

        /// <summary>
        /// On tablets the platform default handles back. On phones back goes through the view
        /// model's command and returning true stops the page from being popped directly.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // Returning to default functionality on Tablet since Back button is hiding.
                // User can only accept changes to the Issue using Save button.
                return base.OnBackButtonPressed();
            }
            else
            {
                // If the binding context is not an IssueDetailViewModel nothing runs, yet back is
                // still consumed below.
                ViewModel?.BackCommand.Execute(null);
                return true;
            }
            
        
        }
    }
}
