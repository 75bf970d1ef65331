using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    ///  <summary>
    ///  The construction that holds the icon and text describing items that did not sync.
    ///  </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DidNotSyncLabel : Xamarin.Forms.ContentView
    {
        public DidNotSyncLabel()
        {
            // Builds the icon and localized text from the compiled XAML; without this call the
            // view stays empty.
            InitializeComponent();
        }
    }
}
