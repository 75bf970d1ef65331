/*
 * Code-behind for a Xamarin.Forms content view whose layout is declared in XAML compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateEditFolderView : ContentView
    {
        public CreateEditFolderView()
        {
            // Builds the XAML-declared controls; it must run before any named element is accessed.
            InitializeComponent();
        }
    }
}
