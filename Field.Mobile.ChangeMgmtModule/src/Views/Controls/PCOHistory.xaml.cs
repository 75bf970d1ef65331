/*
 * Code-behind for a XAML view compiled at build time that adds no behavior of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOHistory : ContentView
    {
        public PCOHistory()
        {
            // Builds the elements declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
