/*
 * Xamarin.Forms page that hides its navigation bar and hands hardware back presses to its view
 * model's back command.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.ViewModels;

namespace Field.Mobile.Common.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParticipantList : ContentPage
    {
        public ParticipantListViewModel ViewModel => this.BindingContext as ParticipantListViewModel;

        public ParticipantList()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }
        
        protected override bool OnBackButtonPressed() {
            ViewModel.BackCommand.Execute(null);
            // Returning true marks the press handled, so the default page pop does not happen.
            return true;
        }
    }
}
