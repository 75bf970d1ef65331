/*
 * Creates the history list control by loading its XAML-declared layout at construction, with the
 * XAML compiled at build time.
 */
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.ViewModels;

using DralaRix.Common.Helpers;
using DralaRix.Common.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryListView : ContentView
    {
		public HistoryListView()
        {
            // Must run before any code in the constructor uses elements named in the XAML, since
            // they are unset until it loads.
            InitializeComponent();
        }
    }
}
