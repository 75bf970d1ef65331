/*
 * Code-behind for a content view whose layout is compiled from its paired XAML at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.IssueModule.Views.Controls {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IssueDetailView : ContentView {
        public IssueDetailView() {
            // Builds the elements declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
