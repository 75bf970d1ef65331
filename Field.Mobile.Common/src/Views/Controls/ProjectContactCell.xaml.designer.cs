using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectContactCell : SelectionStyleViewCell
    {
        public ProjectContactCell()
        {
            InitializeComponent();
        }
    }
}
