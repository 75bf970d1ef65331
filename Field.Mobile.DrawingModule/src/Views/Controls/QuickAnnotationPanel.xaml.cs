/*
 * Code-behind for a Xamarin.Forms view whose layout is declared in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuickAnnotationPanel : ContentView
    {
        public QuickAnnotationPanel()
        {
            // Builds the elements declared in the paired XAML; named controls stay null before
            // this call.
            InitializeComponent();
        }
    }
}
