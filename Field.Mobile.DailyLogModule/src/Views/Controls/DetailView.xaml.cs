/*
 * Code-behind for a Xamarin.Forms content view whose layout is declared in its companion XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailView : ContentView
    {
        public DetailView()
        {
            // Loads the XAML layout; named elements from it stay unset until this runs.
            InitializeComponent();
        }
    }
}
