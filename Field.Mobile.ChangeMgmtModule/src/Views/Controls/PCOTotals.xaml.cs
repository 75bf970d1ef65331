/*
 * Code-behind for a compiled XAML content view; all layout and content come from its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOTotals : ContentView
    {
        public PCOTotals()
        {
            // Builds the view tree from the compiled XAML markup.
            InitializeComponent();
        }
    }
}
