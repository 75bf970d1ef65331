/*
 * Code-behind for a content view whose layout is defined in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmCancelPanel : ContentView
    {
        public ConfirmCancelPanel()
        {
            // Builds the elements declared in XAML; they do not exist before this call.
            InitializeComponent();

        }
    }
}
