using Field.Mobile.Common.Views;
using Field.Mobile.SubmittalModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.SubmittalModule.Views
{
    /// <summary>
    /// Represents a list of Submittals with navigation buttons.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittalList : TelemetryMenuContainerPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubmittalList"/> class.
        /// </summary>
        public SubmittalList()
        {
            this.InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Only Android is re-enabled here; on other platforms IsEnabled keeps its current
            // value.
            IsEnabled |= Device.RuntimePlatform.Equals(Device.Android);
            Submittals.OnAppearing();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (this.BindingContext != null)
            {
                this.SlideMenu = this.NavigationBar.SlideMenu;
                this.NavigationBar.MenuContainer = this;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Disables the page on Android only; other platforms keep their value.
            IsEnabled &= !Device.RuntimePlatform.Equals(Device.Android);

            if (Device.RuntimePlatform != Device.UWP)
            {
                this.HideMenu();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            this.SlideMenu.HeightRequest = height;
            // Lays the menu out immediately so it spans the new page height.
            this.SlideMenu.Layout(new Rectangle(this.SlideMenu.X, this.SlideMenu.Y, this.SlideMenu.Width, height));
        }

        protected override bool OnBackButtonPressed()
        {
            SubmittalPaginatedLogViewModel vm = this.BindingContext as SubmittalPaginatedLogViewModel;
            vm?.BackCommand.Execute(null);

            // Returning true marks the back press as handled, so the page is never popped here;
            // navigation is left to BackCommand, and nothing happens when the binding context is
            // not a SubmittalPaginatedLogViewModel.
            return true;
        }
    }
}
