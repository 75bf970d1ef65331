/*
 * Hosts an issue carousel with no navigation bar and passes each carousel position change to the
 * bound IssueCarouselPageViewModel. The handler is attached on appearing and detached on
 * disappearing, so it is hooked up only while the page is shown.
 */
using Field.Mobile.IssueModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.IssueModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IssueCarouselPage : ContentPage
    {
        public IssueCarouselPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            IssueCarouselView.PositionChanged += IssueCarouselView_PositionChanged;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IssueCarouselView.PositionChanged -= IssueCarouselView_PositionChanged;
        }

        private void IssueCarouselView_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            // If the binding context is null or another type, the position change is ignored.
            if(BindingContext is IssueCarouselPageViewModel vm)
            {
                vm.OnPositionChanged(e.PreviousPosition, e.CurrentPosition);
            }
        }
    }
}
