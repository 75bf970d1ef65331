/*
 * Code-behind for an XAML-compiled content view; the constructor builds its visual tree from
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityCell : ContentView
    {
        public ActivityCell()
        {
            InitializeComponent();
        }
    }
}
