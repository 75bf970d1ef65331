/*
 * Code-behind for a XAML-compiled ContentView whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views.Templates
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmptyListItemView : ContentView
    {
        public EmptyListItemView()
        {
            // Builds the elements declared in the XAML.
            InitializeComponent();
		}


	}
}
