using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewView : ContentView
    {
        public ReviewView()
        {
            // Builds the markup layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
