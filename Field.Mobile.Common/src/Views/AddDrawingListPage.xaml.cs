/*
 * Shows the drawing-list page without a navigation bar and routes hardware back presses to the
 * view model's back command.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    public partial class AddDrawingList : ContentPage
    {
        /// <summary>
        /// Yields null whenever BindingContext is not an AddDrawingListViewModel.
        /// </summary>
        public ViewModels.AddDrawingListViewModel ViewModel => BindingContext as ViewModels.AddDrawingListViewModel;
        public AddDrawingList()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            ViewModel.BackCommand.Execute(null);
            // Returning true consumes the press, so the page is not popped automatically and
            // BackCommand handles navigation.
            return true;
        }
    }
}
