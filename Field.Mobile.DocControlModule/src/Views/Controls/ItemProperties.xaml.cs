/*
 * Code-behind for a content view whose controls are declared in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemProperties : ContentView
    {
        public ItemProperties()
        {
            // Creates the XAML-declared controls, which do not exist before this call.
            this.InitializeComponent();
        }
    }
}
