using Field.Models.Project;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.ViewModels;
using Prism.Ioc;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectInfo : ContentPage
    {
        public ProjectInfo()
        {
            // Builds the layout from the markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
