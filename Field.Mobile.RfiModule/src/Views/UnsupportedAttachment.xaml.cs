/*
 * Content page without a navigation bar whose hardware back button runs the bound view model's
 * close command.
 */
using Field.Mobile.RfiModule.ViewModels;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.RfiModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnsupportedAttachment : ContentPage
    {
        public UnsupportedAttachment()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as UnsupportedAttachmentViewModel)?.CloseCommand.Execute(null);
            // True marks the press handled, so default back navigation never runs, even without
            // that view model.
            return true;
        }
    }
}
