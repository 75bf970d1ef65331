using Field.Mobile.DocControlModule.ViewModels;
using Xamarin.Forms;

namespace Field.Mobile.DocControlModule.Views
{
    public partial class DocDetail : ContentPage
    {
        public DocDetail()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// The press is handled here, so leaving the page is up to CloseCommand.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            (BindingContext as DocDetailViewModel)?.CloseCommand.Execute(null);
            return true;
        }
    }
}
