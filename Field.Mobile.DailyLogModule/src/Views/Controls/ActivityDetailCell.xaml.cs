/*
 * Code-behind for a reusable view whose constructor loads its layout from XAML, which is compiled
 * at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.Helpers;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityDetailCell : ContentView
    {
        public ActivityDetailCell()
        {
            InitializeComponent();
        }
    }
}
