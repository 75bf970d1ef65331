using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DailyLogCellSkeleton : ViewCell
    {
        public DailyLogCellSkeleton()
        {
            // Builds the placeholder bars; the Britetec colour resources must resolve here.
            InitializeComponent();
        }
    }
}
