/*
 * Code-behind for a content view whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UwpAlbumListItemView : ContentView
    {
        public UwpAlbumListItemView()
        {
            // Builds the elements declared in the paired XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
