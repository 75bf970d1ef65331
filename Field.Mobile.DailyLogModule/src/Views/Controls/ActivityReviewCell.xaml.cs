/*
 * Code-behind for a reusable Xamarin.Forms view whose layout comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityReviewCell : ContentView
    {
        public ActivityReviewCell()
        {
            // Builds the XAML-defined children; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
