/*
 * Code-behind for a Xamarin.Forms content view whose layout is declared in its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Field.Mobile.Common.Views.Controls {
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectFavoriteView : global::Xamarin.Forms.ContentView {
        public ProjectFavoriteView() {
            // Builds the XAML-declared elements; they are unavailable until this call returns.
            this.InitializeComponent();
        }
    }
}
