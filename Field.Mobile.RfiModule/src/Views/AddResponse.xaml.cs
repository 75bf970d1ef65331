/*
 * Code-behind for a Xamarin.Forms page that hides the built-in navigation bar, caps the second
 * grid column's width on tablets and desktops, and hands back-button presses to the bound view
 * model's close command.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;

namespace Field.Mobile.RfiModule.Views
{
    public partial class AddResponse : ContentPage
    {
        #region Constants

        private const double ResponsePadding = 10;

        #endregion Constants

        #region Private Properties

        private double OtherItemsHeight
        {
            // Combined rendered height of the two header elements above the content.
            get { return NavigationBar.Height + SecondaryHeader.Height; }
        }

        #endregion Private Properties

        #region Constructors

        public AddResponse()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            if (Device.Idiom == TargetIdiom.Tablet || Device.Idiom == TargetIdiom.Desktop)
            {
                Grid.ColumnDefinitions[1].Width = Field.Mobile.Common.Constants.ViewConstants.MaximumTabletViewWidth;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            var viewModel = BindingContext as ViewModels.AddResponseViewModel;

            viewModel?.CloseCommand.Execute(null);

            // Returning true stops the default pop, so the page closes only through the view
            // model's command.
            return true;
        }

        #endregion Constructors
    }
}
