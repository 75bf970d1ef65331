/*
 * Code-behind for a Xamarin.Forms content view whose layout is declared in XAML and compiled at
 * build time.
 */
namespace Field.Mobile.DailyLogModule.Views.Controls {
    
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class NoteReviewCell : global::Xamarin.Forms.ContentView {
        
        public NoteReviewCell() {
            // Builds the XAML-declared children, so named elements stay null until this call runs.
            this.InitializeComponent();
        }
    }
}
