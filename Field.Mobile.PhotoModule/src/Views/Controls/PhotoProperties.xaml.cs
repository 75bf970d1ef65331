/*
 * Code-behind for a Xamarin.Forms view whose content comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoProperties : ContentView
    {
        public PhotoProperties()
        {
            // Creates the XAML-declared elements; named ones are null until this runs.
            InitializeComponent();
        }
    }
}
