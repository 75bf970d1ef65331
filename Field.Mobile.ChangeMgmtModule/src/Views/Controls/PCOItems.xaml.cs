/*
 * Code-behind for a reusable XAML view, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOItems : ContentView
    {
        public PCOItems()
        {
            // Builds the XAML-declared child elements.
            InitializeComponent();
        }
    }
}
