using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;

namespace Field.Mobile.SubmittalModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittalCreateEdit : ContentPage
    {
        public SubmittalCreateEdit()
        {
            // InitializeComponent builds the page from its compiled XAML, so it must run before
            // anything touches named elements.
            InitializeComponent();
        }
    }
}
