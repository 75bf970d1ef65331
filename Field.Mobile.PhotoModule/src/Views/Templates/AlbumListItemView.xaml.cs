/*
 * Code-behind for a reusable Xamarin.Forms view whose layout is defined in paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlbumListItemView : ContentView
    {
        public AlbumListItemView()
        {
            // Builds the XAML-declared children, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
